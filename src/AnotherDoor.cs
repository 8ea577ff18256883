/*
 * Switches between two room objects when the player presses E inside the door's trigger, and moves
 * pair to this door's position and rotation. It shows localized hints: hint[0] away, hint[1] in
 * range, and hint[2] after use.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnotherDoor : MonoBehaviour
{
    public Text txt;
    public string[] hint;

    public GameObject room1;
    public GameObject room2;
    public Transform pair;

    public AudioClip OpenSound;
    public AudioSource source;

    bool triggered;

    private void OnEnable()
    {
        // Doors at x 8.5 or beyond are tinted red and lose their collider, so their trigger never
        // fires.
        if (transform.position.x >= 8.5f)
        {
            GetComponent<SpriteRenderer>().color = Color.red;
            Destroy(GetComponent<BoxCollider2D>());
        }
        // A font is applied only if Resources holds one named after the saved language.
        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
        {
            txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        }
    }

    void Start()
    {
        txt.text = LocalizationManager.instance.GetLocalizedValue(hint[0]);
        triggered = false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            txt.text = LocalizationManager.instance.GetLocalizedValue(hint[1]);
            triggered = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            txt.text = LocalizationManager.instance.GetLocalizedValue(hint[0]);
            triggered = false;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && triggered)
        {
            txt.text = LocalizationManager.instance.GetLocalizedValue(hint[2]);
            source.PlayOneShot(OpenSound, 1);
            room1.SetActive(false);
            room2.SetActive(true);
            pair.position = transform.position;
            pair.rotation = transform.rotation;
        }
    }
}
