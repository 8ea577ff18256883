/*
 * Binds a slider to the float preference named by playerPref. Start shows the saved value, and
 * Change saves the slider value and applies it to source's volume at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class RealTime : MonoBehaviour {

    Slider slider;
    public AudioSource source;
    public string playerPref;
	// Use this for initialization
	void Awake () {
        // The slider is fetched in Awake so it is ready when Start reads into it.
        slider = GetComponent<Slider>();
	}
	void Start () {

        slider.value = PlayerPrefs.GetFloat(playerPref);
	}
	public void Change () {
        PlayerPrefs.SetFloat(playerPref, slider.value);
        source.volume = slider.value;
    }
}
