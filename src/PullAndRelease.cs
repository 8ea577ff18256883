/*
 * Slingshot control: dragging keeps the object within one unit of its start, and releasing
 * launches its Rigidbody2D opposite the pull, with force proportional to the distance.
 */
using UnityEngine;

public class PullAndRelease : MonoBehaviour
{

    Vector2 startPos;
    public float force = 1300;

    void Start()
    {
        startPos = transform.position;
    }

    void OnMouseUp()
    {
        GetComponent<Rigidbody2D>().isKinematic = false;
        Vector2 dir = startPos - (Vector2)transform.position;
        GetComponent<Rigidbody2D>().AddForce(dir * force);
        // Removing the component makes the launch one-shot, so the object can't be dragged again.
        Destroy(this);
    }

    void OnMouseDrag()
    {
        Vector2 dragPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        float maxMag = 1;

        Vector2 dir = dragPos - startPos;
        if (dir.sqrMagnitude > maxMag)
        {
            dir = dir.normalized * maxMag;
        }

        transform.position = startPos + dir;
    }
}
