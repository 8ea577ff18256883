/*
 * On Start, sets this object's AudioSource volume to the saved volume preference.
 */
using UnityEngine;

public class Helper : MonoBehaviour {

    AudioSource source; 
	// Use this for initialization
	void Start () {
        source = GetComponent<AudioSource>();
        source.volume = PlayerPrefs.GetFloat("volume");
	}
}
