/*
 * Shows Simple when the saved width is under 1920 and Normal otherwise; Check switches to Normal
 * once the slider reaches its maximum and then disables the component.
 */
using UnityEngine.UI;
using UnityEngine;

public class QualitySettings : MonoBehaviour {
    public GameObject Normal;
    public GameObject Simple;
    public Slider slidan;
	void Start ()
    {
        if (PlayerPrefs.GetInt("ResWidth") < 1920)
        {
            Normal.SetActive(false);
            Simple.SetActive(true);
        }
        else
        {
            Normal.SetActive(true);
            Simple.SetActive(false);
        }
    }
    public void Check()
    {
        if (slidan.value == slidan.maxValue)
        {
            Normal.SetActive(true);
            Simple.SetActive(false);
            this.enabled = false;
        }
    }
}
