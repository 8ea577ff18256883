/*
 * On first launch, when no lvl key exists, seeds saved progress, counters and settings and resets
 * the target material's two colours; otherwise it restores those colours from Col1 and Col2. It
 * then waits until localization reports ready before loading the Menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartupManager : MonoBehaviour {
	
	public Material target;

	// Use this for initialization
	void Start () {
        // ResUse is cleared on every launch, whether or not save data exists.
        PlayerPrefsX.SetBool("ResUse", false);
        if (!PlayerPrefs.HasKey("lvl")) {
			PlayerPrefs.SetInt("lvl", 1);
			PlayerPrefs.SetInt("jumps", 0);
            PlayerPrefs.SetInt("reloads", 0);
			PlayerPrefs.SetInt("deaths", 0);
			PlayerPrefs.SetString("secret", "0000000000");
			PlayerPrefs.SetFloat("volume", 0.8f);
			PlayerPrefs.SetFloat("sound", 1.0f);
			target.SetColor("_NewColor", new Color(0, 0, 0));
			target.SetColor("_NewColor2", Color.white);
			PlayerPrefsX.SetBool("DevRoom", false);
		}
		else {
			target.SetColor("_NewColor", PlayerPrefsX.GetColor("Col1"));
			target.SetColor("_NewColor2", PlayerPrefsX.GetColor("Col2"));
		}

		StartCoroutine(Wait());
	}

	IEnumerator Wait() {

		while (LocalizationManager.instance.GetIsReady() == false) {
			yield return null;
		}

		SceneManager.LoadScene("Menu");
	}
}
