/*
 * At start, reads English.json from the streaming assets folder and overwrites the referenced
 * Tip's serialized fields with its values.
 */
using UnityEngine;
using System.IO;

public class TipLoader : MonoBehaviour {

    public string json;
    public Tip _tip;

    // Use this for initialization
    void Start () {
        LangLoad();
    }

    void LangLoad() {
        json = File.ReadAllText(Application.streamingAssetsPath + "/English.json");
        JsonUtility.FromJsonOverwrite(json, _tip);
    }
}
