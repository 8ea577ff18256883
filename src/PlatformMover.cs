using UnityEngine;

public class PlatformMover : MonoBehaviour {

    public GameObject platform;
    public GameObject[] myWaypoints;
    public float moveSpeed = 5f;
    public float waitAtWaypointTime = 1f;

    private int myWaypointIndex = 0;
    private float moveTime;

    // Update is called once per frame
    void Update () {
        if (Time.time >= moveTime) {
            Movement();
        }
    }

    // Moves the platform towards the current waypoint, then waits there and goes on to the next.
    void Movement() {
        if (myWaypoints.Length == 0) {
            return;
        }

        Vector3 target = myWaypoints[myWaypointIndex].transform.position;
        platform.transform.position = Vector3.MoveTowards(platform.transform.position, target, moveSpeed * Time.deltaTime);

        if (Vector3.Distance(target, platform.transform.position) <= 0f) {
            myWaypointIndex = (myWaypointIndex + 1) % myWaypoints.Length;
            moveTime = Time.time + waitAtWaypointTime;
        }
    }
}
