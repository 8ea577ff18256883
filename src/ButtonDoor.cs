/*
 * A pressure plate that opens its door on first contact and stays pressed while touched. Two
 * seconds after contact ends, it clicks back up and removes itself, so it works only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ButtonDoor : MonoBehaviour
{
    private SpriteRenderer me;
    private BoxCollider2D box;
    private AudioSource sound;
    public Sprite unpressed;
    public Sprite pressed;
    public AudioClip click;
    public Door door;
    private string type;
    private bool pressd;
    private void Awake()
    {
        // This reads the seventh character of the name, so the name needs at least seven
        // characters.
        type = name.Substring(6, 1);
        me = GetComponent<SpriteRenderer>();
        box = GetComponent<BoxCollider2D>();
        sound = GetComponent<AudioSource>();
        me.sprite = unpressed;
        box.size = new Vector2(0.69f, 0.094f);
        box.offset = new Vector2(0f, 0.046f);
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        me.sprite = pressed;
        box.size = new Vector2(0.69f, 0.094f);
        box.offset = new Vector2(0f, 0.046f);
        pressd = true;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // During the two-second release delay the sprite still shows pressed, so a new contact
        // then neither clicks nor opens the door.
        if (!pressd && me.sprite != pressed)
        {
            sound.pitch = Random.Range(0.75f, 1.75f);
            sound.PlayOneShot(click);
            door.Open();
            pressd = true;
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (pressd)
        {
            pressd = false;
            StartCoroutine(Unpressing());
        }
    }
    IEnumerator Unpressing()
    {
        yield return new WaitForSeconds(2f);
        Unpress();
    }
    private void Unpress()
    {
        sound.pitch = Random.Range(0.75f, 1.75f);
        sound.PlayOneShot(click);
        me.sprite = unpressed;
        box.size = new Vector2(0.69f, 0.094f);
        box.offset = new Vector2(0f, 0.046f);
        // Destroying the component stops any later presses from reaching the door.
        Destroy(GetComponent<ButtonDoor>());
    }
}
