/*
 * Breaks down in stages, one per trigger entry or, when mouse is set, per click; each step plays
 * the sound at low volume and shows the next damage sprite.
 */
using UnityEngine;

public class DestroyerBlock : MonoBehaviour {

    public Sprite[] sprites;
    private int stage;
    public bool mouse;
    public AudioClip sound;



    // Use this for initialization
    void Start () {

    }
	
	void OnTriggerEnter2D(Collider2D other) {
        
        stage++;
        gameObject.GetComponent<AudioSource>().PlayOneShot(sound, 0.1f);
        // Stages 1 to 9 show sprites[0] to sprites[8], so nine sprites are needed; the tenth hit
        // destroys the block.
        if (stage == 10)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().sprite =sprites[stage -1];
        }

    }

    void OnMouseDown()
    {
        if (mouse)
        {
            stage++;
            gameObject.GetComponent<AudioSource>().PlayOneShot(sound, 0.1f);
            if (stage == 10)
            {
                Destroy(gameObject);
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sprites[stage - 1];
            }
        }
    }

}
