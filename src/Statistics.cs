/*
 * Shows the saved death, jump and reload counts, each after a localized label. The text is rebuilt
 * every frame, so new values appear at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class Statistics : MonoBehaviour {

    public Text txt;
    public string[] words = new string[3];
    void Start()
    {
        txt = GetComponent<Text>();
        // Uses a font named after the saved language when Resources has one; otherwise the Text
        // keeps its own font.
        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
        {
            txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        }
        // LocalizationManager.instance must already exist when Start runs.
        words[0] = LocalizationManager.instance.GetLocalizedValue("deaths_text");
        words[1] = LocalizationManager.instance.GetLocalizedValue("jumps_text");
        words[2] = LocalizationManager.instance.GetLocalizedValue("reloads_text");
    }
    void Update()
    {
        txt.text = words[0] + PlayerPrefs.GetInt("deaths") + "\n" + words[1] + PlayerPrefs.GetInt("jumps") + "\n" + words[2] + PlayerPrefs.GetInt("reloads");
    }
}
