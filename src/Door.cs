/*
 * A door whose state shows in its sprite and in a blocking BoxCollider2D: open disables the
 * collider, closed enables it. Enter mirrors the current state. Open and Close play their sound
 * only on a real state change, and only when SFX is set.
 */
using UnityEngine;

public class Door : MonoBehaviour {
    public bool Enter;
    public bool SFX;
    /// <summary>
    /// Opend only picks the state at Start; after that, Enter holds it.
    /// </summary>
    public bool Opend = true;
    public AudioClip openSFX;
    public AudioClip closeSFX;
    public Sprite opened;
    public Sprite closed;
    // Use this for initialization
    void Start () {
        if (Opend)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().sprite = opened;
            Enter = true;
        }else
        {
            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<SpriteRenderer>().sprite = closed;
            Enter = false;
        }
    }

    public void Open()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().sprite = opened;
        if (SFX)
        {
            // Enter is checked before it is updated, so repeated Open calls stay silent.
            if (!Enter)
            {
                GetComponent<AudioSource>().PlayOneShot(openSFX, 1.0f);
            }
        }
        Enter = true;
    }

    public void Close()
    {
        GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<SpriteRenderer>().sprite = closed;
        if (SFX)
        {
            // Likewise, closing an already closed door plays nothing.
            if (Enter)
            {
                GetComponent<AudioSource>().PlayOneShot(closeSFX, 1.0f);
            }
        }
        Enter = false;
    }
}
