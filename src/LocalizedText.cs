/*
 * At start, fills this Text with the localized value for key and switches to the saved language's
 * font if Resources/Fonts holds one.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour {
	
	public string key;
	private Text txt;

	// Use this for initialization
	void Start () {
		txt = GetComponent<Text>();
		txt.text = LocalizationManager.instance.GetLocalizedValue(key);

        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null) {
            txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        }
    }
}
