/*
 * Moves the camera toward Target each frame and keeps it inside the min/max box. Slerp covers
 * FollowSpeed × deltaTime of the remaining distance per frame, for example 2 × 0.016 ≈ 3%. Each
 * axis is then clamped separately, with z reset to -10.
 */
using UnityEngine;

public class LabCamera : MonoBehaviour
{
    public Transform Target;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    public float FollowSpeed = 2f;

    private void Update()
    {
        Vector3 newPos = Target.position;
        newPos.z = -10;
        transform.position = Vector3.Slerp(transform.position, newPos, FollowSpeed * Time.deltaTime);
        if (gameObject.transform.position.x < minX)
        {
            gameObject.transform.position = new Vector3(minX, gameObject.transform.position.y, -10);
        }
        else if (gameObject.transform.position.x > maxX)
        {
            gameObject.transform.position = new Vector3(maxX, gameObject.transform.position.y, -10);
        }

        if (gameObject.transform.position.y < minY)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, minY, -10);
        }
        else if (gameObject.transform.position.y > maxY)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, maxY, -10);
        }
    }
}
