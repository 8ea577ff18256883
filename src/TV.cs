/*
 * Lets the player use a TV while standing in its trigger. E swaps the player for a FakePlayer copy
 * and shows the screen, and E or Escape swaps back. The prompt switches between words[0] and
 * words[1] as the player enters or leaves, and background music can be muted while watching.
 * OnActive and OnDisactive notify listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;

public class TV : MonoBehaviour
{
    public delegate void ActiveAction();
    public Text txt;
    public event ActiveAction OnActive;
    public event ActiveAction OnDisactive;
    public string[] words;
    public bool TvUse;
    public bool InZone;
    public GameObject screen;
    public GameObject player;
    public GameObject FakePlayer;
    public bool OffMusic;
    public AudioSource music;
    void Start()
    {
        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
            txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        if (OffMusic)
        {
            // MusicManager is looked up only when OffMusic is set, and Use and UnUse touch music
            // only in that case.
            music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
            music.mute = false;
        }
        txt.enabled = true;
        txt.text = LocalizationManager.instance.GetLocalizedValue(words[0]);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            InZone = true;
            txt.text = LocalizationManager.instance.GetLocalizedValue(words[1]);
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            InZone = false;
            txt.text = LocalizationManager.instance.GetLocalizedValue(words[0]);
        }
    }
    void Update()
    {
        // Input is ignored unless time runs at normal speed, so a timeScale of 0 blocks the TV.
        if (Time.timeScale == 1)
        {
            // The in-use case is tested first and the other branch is an else, so one E press
            // either starts or stops watching, never both.
            if (InZone && TvUse)
            {
                if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.E))
                {
                    UnUse();
                }
            }
            else if (InZone && !TvUse && Input.GetKeyDown(KeyCode.E))
                Use();
        }
    }
    void Use()
    {
        if (OffMusic)
        {
            music.mute = true;
        }
        player.SetActive(false);
        FakePlayer.SetActive(true);
        // The fake copies the player's position and scale, so the swap is not visible.
        FakePlayer.transform.position = player.transform.position;
        FakePlayer.transform.localScale = player.transform.localScale;
        txt.gameObject.SetActive(false);
        screen.SetActive(true);
        TvUse = true;
        if (OnActive != null)
        {
            OnActive();
        }
    }
    public void UnUse()
    {
        if (OffMusic)
        {
            music.mute = false;
        }
        player.SetActive(true);
        FakePlayer.SetActive(false);
        screen.SetActive(false);
        txt.gameObject.SetActive(true);
        TvUse = false;
        if (OnDisactive != null)
        {
            OnDisactive();
        }
    }
}
