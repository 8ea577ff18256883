/*
 * Writes the current level's title into this Text at start, switching to the saved language's font
 * when Resources holds one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelNamer : MonoBehaviour {

    Text txt;
    public int mode;

    // Use this for initialization
    void Start () {
        txt = GetComponent<Text>();

        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null) {
            txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        }

        string lvlName = "...";

        // mode 0 numbers from build index minus 2 (index 5 shows 3), mode 1 numbers from index
        // minus 102, and mode 2 has no number; any other value keeps "...".
        if (mode == 0)
            lvlName = LocalizationManager.instance.GetLocalizedValue("level_text") + (SceneManager.GetActiveScene().buildIndex - 2);
        else if (mode == 1)
            lvlName = LocalizationManager.instance.GetLocalizedValue("extra_level_text") + (SceneManager.GetActiveScene().buildIndex - 102);
        else if (mode == 2)
            lvlName = LocalizationManager.instance.GetLocalizedValue("secret_level_text");

        txt.text = lvlName;
    }
}
