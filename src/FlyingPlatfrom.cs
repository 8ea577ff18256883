/*
 * Launches a platform at a fixed velocity. Hitting a side wall turns its collider into a trigger
 * for half a second and resets its velocity, so it passes through; a collision with one specially
 * named object destroys it.
 */
using UnityEngine;

public class FlyingPlatfrom : MonoBehaviour
{
    public float _forceY;
    public float _forceX = -10f;

    void Start()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(_forceX, _forceY);
    }

    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "wall_right" || other.gameObject.name == "wall_left")
        {
            gameObject.GetComponent<Collider2D>().isTrigger = true;
            GetComponent<Rigidbody2D>().velocity = new Vector2(_forceX, _forceY);
            Invoke("On", 0.5f);
        }
        else if (other.gameObject.name == "DESTROY FUCKING PLATFORMS")
        {
            Destroy(gameObject);
        }
    }

    void On()
    {
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }
}
