/*
 * Keeps one persistent lookup of localized text: the first instance claims the static instance,
 * survives scene loads and loads the language saved in the "Language" pref, or English, from a
 * JSON file in StreamingAssets, while later copies destroy themselves. GetLocalizedValue then
 * looks keys up, and GetIsReady turns true after any load, even one that found no file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class LocalizationManager : MonoBehaviour {

    public static LocalizationManager instance;

    private Dictionary<string, string> localizedText;
    private bool isReady = false;

    // Use this for initialization
    void Awake () {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        string language = PlayerPrefs.GetString("Language");
        if (language == "") {
            language = "English";
        }
        LoadLocalizedText(language + ".json");
    }

    public void LoadLocalizedText(string fileName) {
        // Each load starts a fresh dictionary, so keys of the previous language are gone; a
        // missing file leaves it empty and every lookup returns its key.
        localizedText = new Dictionary<string, string>();
        string filePath = Application.streamingAssetsPath + "/" + fileName;

        if (File.Exists(filePath)) {
            LocalizationData loadedData = JsonUtility.FromJson<LocalizationData>(File.ReadAllText(filePath));
            for (int i = 0; i < loadedData.items.Length; i++) {
                localizedText[loadedData.items[i].key] = loadedData.items[i].value;
            }
        } else {
            Debug.LogError("Cannot find file " + filePath);
        }

        isReady = true;
    }

    // A key with no text in the loaded language gives the key itself.
    public string GetLocalizedValue(string key) {
        string result;
        if (localizedText.TryGetValue(key, out result)) {
            return result;
        }
        return key;
    }

    public bool GetIsReady() {
        return isReady;
    }
}
