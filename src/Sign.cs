/*
 * Localized sign text that reacts to the GameObject named "Player". With one key the text is blank
 * and shows keys[0] only while the player is inside. With more keys, keys[0] is the idle text and
 * keys[1] the text while the player is inside.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sign : MonoBehaviour
{
    public string[] keys;
    public Text txt;
    public bool once;

    bool single;

	// Use this for initialization
	void Start ()
    {
        if (keys.Length == 1)
        {
            single = true;
        }

        if (!single)
        {
            txt.text = LocalizationManager.instance.GetLocalizedValue(keys[0]);
        }
        else
        {
            txt.text = string.Empty;
        }
        // Uses the font from Resources named after the saved "Language" value when such a font
        // exists.
        if ((Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
        {
            txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        }

    }
	
	void OnTriggerEnter2D(Collider2D col)
    {
		if (enabled && col.gameObject.name == "Player")
        {
            if (single)
            {
                txt.text = LocalizationManager.instance.GetLocalizedValue(keys[0]);
            }
            else
            {
                txt.text = LocalizationManager.instance.GetLocalizedValue(keys[1]);
            }
        }
	}

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.name == "Player")
        {
            if (!once)
            {
                if (single)
                {
                    txt.text = string.Empty;
                }
                else
                {
                    txt.text = LocalizationManager.instance.GetLocalizedValue(keys[0]);
                }
            }
            else
            {
                txt.text = string.Empty;
                enabled = false;
            }
        }

    }
}
