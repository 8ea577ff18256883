/*
 * Cycles a language picker through Variants, wrapping at both ends, and switches the label's font
 * to the matching Fonts entry when Resources has it. Variants and Fonts are indexed together, so
 * they need the same length. Apply saves the choice, destroys the LocalizationManager and Snow
 * objects, and loads the PreLoad scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChangeLanguage : MonoBehaviour {

    public Text Txt;
    public string[] Variants;
    public string[] Fonts;
    public int i = 0;

    void Start () {

	}

    public void Next()
    {
        if (i != Variants.Length-1)
        {
            i++;
        }
        else
        {
            i = 0;
        }


        if (Resources.Load("Fonts/" + Fonts[i]) != null)
        {
            Txt.font = (Font)Resources.Load("Fonts/" + Fonts[i]);
        }
        Txt.text = Variants[i];
    }
    public void Prev()
    {
        if (i != 0)
        {
            i--;
        }
        else
        {
            i = Variants.Length-1;
        }

        if (Resources.Load("Fonts/" + Fonts[i]) != null)
        {
            Txt.font = (Font)Resources.Load("Fonts/" + Fonts[i]);
        }
        Txt.text = Variants[i];
    }
    public void Apply()
    {
        // The Fonts entry doubles as the saved Language value, which Statistics also uses to pick
        // its font.
        PlayerPrefs.SetString("Language", Fonts[i]);

        Destroy(GameObject.Find("LocalizationManager"));
        Destroy(GameObject.Find("Snow"));

        SceneManager.LoadScene("PreLoad");
    }
}
