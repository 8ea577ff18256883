/*
 * Pause hides the Restart button and pauses audio, skipping objects named MusicManager so the
 * music keeps playing, then sets the time scale to 0. Resume reverses these steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnOrPause : MonoBehaviour
{
    AudioSource[] audious;
    GameObject restart;
	// Use this for initialization
	void Start ()
    {
        // The sources and the Restart object are found once, at Start, so audio sources created
        // later are never paused.
        audious = FindObjectsOfType<AudioSource>();
        restart = GameObject.Find("Restart");
	}
	
	public void Pause ()
    {
        restart.GetComponent<Button>().enabled = false;
        restart.GetComponent<Image>().enabled = false;
        for (int i = 0; i < audious.Length; i++)
        {
            if (audious[i].gameObject.name != "MusicManager")
            {
                audious[i].Pause();
            }
        }
        Time.timeScale = 0f;
    }

    public void Resume()
    {
        Time.timeScale = 1f;
        restart.GetComponent<Button>().enabled = true;
        restart.GetComponent<Image>().enabled = true;
        for (int i = 0; i < audious.Length; i++)
        {
            if (audious[i].gameObject.name != "MusicManager")
            {
                audious[i].UnPause();
            }
        }
    }
}
