/*
 * Mutes the AudioSource on the object named MusicManager at Start. When a Player-tagged object
 * collides, it stops the linked character's Animator and gives it the Dead sprite. It also
 * disables this BoxCollider2D so the event fires once, reveals Head, stops Source and unmutes the
 * music.
 */
using UnityEngine;

public class mau5 : MonoBehaviour {

    public GameObject Joel;
    public GameObject Head;
    public AudioSource Music;
    public AudioSource Source;
    public Sprite Dead;

	void Start () {

        Music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        Music.mute = true;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            Joel.GetComponent<Animator>().enabled = false;
            Joel.GetComponent<SpriteRenderer>().sprite = Dead;
            GetComponent<BoxCollider2D>().enabled = false;
            Head.SetActive(true);
            Source.Stop();
            Music.mute = false;
        }
    }
}
