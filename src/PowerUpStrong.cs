/*
 * Gives the player a strength power-up and applies it on contact. Touching a PowerUP-tagged object
 * sets isStrong, removes that object and turns on the Wiggle effect on cmr. From then on, bodies
 * on layer 8 are pushed upward at yStrong while touched, and the object named door is pushed
 * sideways at xStrong; both are stopped again when contact ends.
 */
using UnityEngine;

public class PowerUpStrong : MonoBehaviour {
    public bool isStrong;
    public float xStrong;
    public float yStrong;
    public GameObject cmr;
    public GameObject _secret;
    void Start () {
		
	}
	
	void Update () {
		
	}
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "PowerUP")
        {
            isStrong = true;
            Destroy(other.gameObject);
            cmr.gameObject.GetComponent<MorePPEffects.Wiggle>().enabled = true;
        }
        if (other.gameObject.layer == 8 && isStrong && other.gameObject.GetComponent<Rigidbody2D>() != null)
        {
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, yStrong);
            // _secret is shown only while such a body is touched; the exit handler hides it again.
            _secret.SetActive(true);
        }
        if (other.gameObject.name == "door" && isStrong)
        {
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(xStrong, 0);
        }
    }
    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.layer == 8 && isStrong && other.gameObject.GetComponent<Rigidbody2D>() != null)
        {
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            _secret.SetActive(false);
        }
        if (other.gameObject.name == "door")
        {
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }
    void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.layer == 8 && isStrong && other.gameObject.GetComponent<Rigidbody2D>() != null)
        {
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, yStrong);
        }
    }
}
