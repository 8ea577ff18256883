/*
 * When this object hits one named crackbrick, it shows img, plays the sound, turns off player
 * control and animation, swaps to the cracked sprite, freezes its body, moves its circle collider
 * down and activates Player2.
 */
using UnityEngine;

public class Crack : MonoBehaviour {


    public GameObject img;
    public AudioClip sound;
    public Sprite cracked;
    public GameObject Player2;



	void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "crackbrick")
        {
            img.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(sound, 1);
            GetComponent<UnityStandardAssets._2D.Platformer2DUserControl>().enabled = false;
            GetComponent<Animator>().enabled = false;
            GetComponent<SpriteRenderer>().sprite = cracked;
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            GetComponent<CircleCollider2D>().offset = new Vector2(0,-0.25f);
            Player2.SetActive(true);
        }
    }
}
