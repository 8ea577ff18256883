/*
 * A trigger that moves the player between two views. Each entry by the player's BoxCollider2D
 * switches the camera between x -20 and x 0, swaps the pair in Objs, moves the trigger to the
 * matching Posits entry and shows that side's localized text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BehindSwitch : MonoBehaviour
{
    public Transform[] Posits;
    public GameObject[] Objs;
    public Transform cam;
    public Text txt;
    public string[] words;
    public bool entered;
    public bool UseText;
    void Start()
    {
        if(txt != null)
        {
            UseText = true;
        }
        if (UseText)
        {
            txt.text = LocalizationManager.instance.GetLocalizedValue(words[0]);
            // If Resources/Fonts holds a font named after the saved Language key, that font
            // replaces the text font.
            if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
            {
                txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // Requiring BoxCollider2D keeps the player's other colliders from toggling the state a
        // second time.
        if (col.tag == "Player" && col is BoxCollider2D)
        {
            if (!entered)
            {
                cam.position = new Vector3(-20, 1.625f, -10);
                entered = true;
                if (Objs.Length > 0)
                {
                    Objs[0].SetActive(false);
                    Objs[1].SetActive(true);
                }
                transform.position = Posits[1].position;
                if (UseText)
                {
                    // words[0] is shown at start, words[1] after entering and words[2] after
                    // leaving.
                    txt.text = LocalizationManager.instance.GetLocalizedValue(words[1]);
                }
            }
            else
            {
                cam.position = new Vector3(0, 1.625f, -10);
                entered = false;
                if (Objs.Length > 0)
                {
                    Objs[1].SetActive(false);
                    Objs[0].SetActive(true);
                }
                transform.position = Posits[0].position;
                if (UseText)
                {
                    txt.text = LocalizationManager.instance.GetLocalizedValue(words[2]);
                }
            }
        }
    }
}
