/*
 * Sets up a level that reacts to the saved resolution setting. Start picks a font for the saved
 * language and stores 144 by 81 the first time. If the saved width is under 1920, it enables the
 * low-resolution effect, freezes time, disables the player's controller and filters the music. It
 * then shows the localized text for the branch taken.
 */
using UnityEngine.UI;
using UnityEngine;

public class QualityCheck : MonoBehaviour {
    public Text txt;
    GameObject music;
    public Door _door;
    public GameObject Player;
	void Start ()
    {
        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
        {
            txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        }


        // When ResUse reads false this stores width 144, so the check below takes the
        // low-resolution branch.
        if (!PlayerPrefsX.GetBool("ResUse"))
        {
            Camera.main.gameObject.GetComponent<MorePPEffects.LowResolution>().resolutionX = 144;
            Camera.main.gameObject.GetComponent<MorePPEffects.LowResolution>().resolutionY = 81;
            PlayerPrefs.SetInt("ResWidth", 144);
            PlayerPrefs.SetInt("ResHeight", 81);
            PlayerPrefsX.SetBool("ResUse", true);
        }
        if (PlayerPrefs.GetInt("ResWidth") < 1920)
        {
            Camera.main.gameObject.GetComponent<MorePPEffects.LowResolution>().enabled = true;
            Time.timeScale = 0;
            Player.GetComponent<UnityStandardAssets._2D.PlatformerCharacter2D>().enabled = false;
            music = GameObject.Find("MusicManager");
            music.AddComponent<AudioChorusFilter>();
            music.AddComponent<AudioHighPassFilter>();
            music.GetComponent<AudioChorusFilter>().rate = 17;
            music.GetComponent<AudioChorusFilter>().delay = 100f;
            music.GetComponent<AudioChorusFilter>().depth = 0.05f;
            music.GetComponent<AudioChorusFilter>().dryMix = 0;
            music.GetComponent<AudioHighPassFilter>().cutoffFrequency = 522f;
            txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_quality1");
        }
        else
        {
            txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_quality2");
        }

        // Disabling here keeps Update from running until the component is enabled again; Update
        // then holds Time.timeScale at 0 while the width stays under 1920.
        this.enabled = false;
    }
	
	void Update ()
    {
        if (PlayerPrefs.GetInt("ResWidth") < 1920)
        {
            Time.timeScale = 0;
        }
    }
}
