/*
 * Shows a level tip: after first showing the value for key, it builds a new key from the active
 * scene's file name and shows that value instead; for example, a scene file "Dark Room.unity"
 * gives tip_dark_room_1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;

public class Tip : MonoBehaviour {

	public string key;
	private Text txt;

	// Use this for initialization
	void Start () {
		txt = GetComponent<Text>();
		txt.text = LocalizationManager.instance.GetLocalizedValue(key);

        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null) {
            txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        }

        key = "tip_" + LevelName(SceneManager.GetActiveScene().buildIndex - 2).ToLower().Replace(" ", "_") + "_1";
        txt.text = LocalizationManager.instance.GetLocalizedValue(key);
    }

    static string LevelName(int LevelValue) {

        // The minus 2 in Start and the plus 2 here cancel, so this reads the active scene's own
        // path.
        string Path = SceneUtility.GetScenePathByBuildIndex(LevelValue + 2);
        int pFrom = Path.LastIndexOf("/") + 1;
        int pTo = Path.LastIndexOf(".");

        return Path.Substring(pFrom, pTo - pFrom);
    }
}
