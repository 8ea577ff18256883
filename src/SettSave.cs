/*
 * Stores the Bloom and Arcade settings as bools. On Awake, it turns the camera's BloomOptimized
 * effect on or off to match the saved Bloom value and shows the On or Off object to suit. The four
 * setters only save the value, so a bloom change is applied the next time Awake runs.
 */
using UnityEngine;

public class SettSave : MonoBehaviour {

    public GameObject On;
	public GameObject Off;
	public GameObject On2;
	public GameObject Off2;
	public GameObject cam;
	
	void Awake()
	{
		if (PlayerPrefsX.GetBool("Bloom"))
        {
            cam.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
            Off.SetActive(false);
            On.SetActive(true);
		}
		else
        {
            cam.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
            Off.SetActive(true);
            On.SetActive(false);
        }
	}
	public void Arcade()
	{
		PlayerPrefsX.SetBool("Arcade", true);
	}
	public void UnArcade()
	{
		PlayerPrefsX.SetBool("Arcade", false);
	}
	public void Bloomed()
	{
		PlayerPrefsX.SetBool("Bloom", true);
	}
	public void BloomOff()
	{
		PlayerPrefsX.SetBool("Bloom", false);
	}
}
