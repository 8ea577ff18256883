/*
 * A switch the player can use. Entering or leaving its trigger as Player sets InZone and swaps the
 * localized prompt between words[0] and words[1]. Pressing E while in range toggles the switch
 * through Use. Use plays the switch sound, sets the lever and lamp sprites (index 1 on, 0 off) and
 * then calls the parent LeverCheck so it can re-evaluate every lever. Both the AudioSource and the
 * LeverCheck are looked up on this object or its parents.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lever : MonoBehaviour {

    public bool Active, InZone;
    public Sprite[] Turn;
    public Sprite[] Light;

    public string[] words;

    public AudioClip SwitchSound;

    public SpriteRenderer Lamp;
    SpriteRenderer Renderer;
    public Text txt;
    LeverCheck Main;
    AudioSource Source;

    void Start () {
        Source = GetComponentInParent<AudioSource>();
        Main = GetComponentInParent<LeverCheck>();

        Renderer = GetComponent<SpriteRenderer>();

        // The font is replaced only when a font resource named after the saved language exists;
        // otherwise the Text keeps its current font.
        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
        {
            txt.font = Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) as Font;
        }

        // words needs at least two entries: index 0 is the prompt shown out of range and index 1
        // the one shown in range.
        txt.text = LocalizationManager.instance.GetLocalizedValue(words[0]);
        }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            InZone = true;
            txt.text = LocalizationManager.instance.GetLocalizedValue(words[1]);
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            InZone = false;
            txt.text = LocalizationManager.instance.GetLocalizedValue(words[0]);
        }
    }

    void Update () {

		// Both branches test the same key press, so a single E press toggles the state once.
		if (InZone && Active && Input.GetKeyDown(KeyCode.E))
        {
            Debug.Log("off");
            Use(false);
        } else if (InZone && !Active && Input.GetKeyDown(KeyCode.E))
        {
            Use(true);
        }
	}

    public void Use (bool activate)
    {
        // The pitch is drawn from 0.98 to 1.05, so repeated switches sound slightly different.
        Source.pitch = Random.Range(0.98f, 1.05f);
        Source.PlayOneShot(SwitchSound);
        if (activate)
        {
            Active = true;
            Renderer.sprite = Turn[1];
            Lamp.sprite = Light[1];
        }
        else
        {
            Active = false;
            Renderer.sprite = Turn[0];
            Lamp.sprite = Light[0];
        }

        Main.Check();

    }
}
