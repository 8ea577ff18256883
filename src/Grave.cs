/*
 * Shows the localized text keyed by this object's name while something is inside its trigger, and
 * clears the text when it leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Grave : MonoBehaviour
{
    string value;
    public Text text;

    void Start()
    {
        value = LocalizationManager.instance.GetLocalizedValue("lvl_grave_" + name);
    }


    void OnTriggerEnter2D()
    {
        text.text = value;
    }

    void OnTriggerExit2D()
    {
        text.text = string.Empty;
    }
}
