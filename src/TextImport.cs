/*
 * Splits the assigned text asset into lines at start.
 */
using UnityEngine.UI;
using UnityEngine;

public class TextImport : MonoBehaviour
{
    public TextAsset txt;
    public string[] textlines;
    void Start()
    {
        if (txt != null)
            textlines = (txt.text.Split('\n'));
    }
}
