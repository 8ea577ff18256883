/*
 * Toggles a lever with E while the player is inside its trigger, swapping its sprite, raising
 * OnActive or OnDisactive, and playing a switch sound. Algorithm subscribes only to OnActive, so a
 * program runs on every press that turns the lever on.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeverScriptExecuting : MonoBehaviour
{
    public delegate void ActiveAction();
    public event ActiveAction OnActive;
    public event ActiveAction OnDisactive;

    public bool Active;
    [HideInInspector]
    public bool InZone;
    public Sprite[] Turn;

    public string[] words;
    public AudioClip SwitchSound;
    public Text txt;

    private SpriteRenderer Renderer;
    private LeverCheck Main;
    private AudioSource Source;

    private void Start()
    {
        Source = GetComponentInParent<AudioSource>();
        Renderer = GetComponent<SpriteRenderer>();
        // A lever set Active in the inspector raises OnActive once at start.
        if (Active)
        {
            Use(ref Active);
        }
        if (PlayerPrefs.GetString("Language") == "Russian")
        {
            txt.font = (Font)Resources.Load("Fonts/Russian");
        }
        // words[0] is the hint shown while the player is outside the zone, and words[1] the one
        // shown inside it.
        txt.text = LocalizationManager.instance.GetLocalizedValue(words[0]);
    }

    private void Update()
    {
        if (InZone && Input.GetKeyDown(KeyCode.E))
        {
            Active = !Active;
            Use(ref Active);
        }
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

    /// <summary>
    /// Events are raised only when they have subscribers, and each press plays the sound at a
    /// random pitch between 0.98 and 1.05.
    /// </summary>
    public void Use(ref bool activate)
    {
        Active = activate;
        if (Active)
        {
            Renderer.sprite = Turn[1];
            if (OnActive != null)
            {
                OnActive();
            }
        }
        else
        {
            Renderer.sprite = Turn[0];
            if (OnDisactive != null)
            {
                OnDisactive();
            }
        }

        Source.pitch = Random.Range(0.98f, 1.05f);
        Source.PlayOneShot(SwitchSound, 1);
    }
}
