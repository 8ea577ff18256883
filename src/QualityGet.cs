/*
 * A slider for the saved resolution width. Save stores the rounded width and a 16:9 height derived
 * from it.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualityGet : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Slider>().value = PlayerPrefs.GetInt("ResWidth");
	}
	
	public void Save()
    {
        PlayerPrefs.SetInt("ResWidth", Mathf.RoundToInt(GetComponent<Slider>().value));
        // For example, a width of 1280 gives 1280 / 16 * 9 = 720.
        PlayerPrefs.SetInt("ResHeight", Mathf.RoundToInt((GetComponent<Slider>().value / 16) * 9));
    }
}
