/*
 * Once the object named door1 reaches x 8.5 or beyond, removes its box collider and freezes its
 * body in place.
 */
using UnityEngine;

public class DoorChange : MonoBehaviour {
    public AudioClip BreakSound;
    public AudioSource source;

    void Update()
    {
        if(transform.position.x >= 8.5f && name == "door1")
        {
            Destroy(GetComponent<BoxCollider2D>());
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        }
    }
}
