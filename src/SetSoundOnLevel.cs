/*
 * Applies the saved sound volume to every AudioSource in the scene except MusicManager, and to the
 * bonus sources. Pause and resume act on the same set. Start captures the sources, so Pause and
 * UnPause only touch those found when Start ran.
 */
using UnityEngine;

public class SetSoundOnLevel : MonoBehaviour {

    [HideInInspector]
    public AudioSource[] sources;

    public AudioSource[] bonus;
    // Use this for initialization
    void Start ()
    {
        sources = FindObjectsOfType<AudioSource>();
        var temp = PlayerPrefs.GetFloat("sound");
       for (int i = 0; i < sources.Length; i++)
       {
           // Skipped by name, so the music keeps its own volume and is never paused here.
           if (sources[i].name != "MusicManager")
           {
                sources[i].volume = temp;
           }
        }
        // FindObjectsOfType skips inactive objects, so bonus lets such sources get the volume and
        // pausing too.
        for (int i = 0; i < bonus.Length; i++)
        {
            bonus[i].volume = temp;
        }
    }
	public void Pause () {
        for (int i = 0; i < sources.Length; i++)
        {
            if (sources[i].name != "MusicManager")
            {
                sources[i].Pause();
            }
        }
        for (int i = 0; i < bonus.Length; i++)
        {
            bonus[i].Pause();
        }
    }
    public void UnPause () {
        for (int i = 0; i < sources.Length; i++)
        {
            if (sources[i].name != "MusicManager")
            {
                sources[i].UnPause();
            }
        }
        for (int i = 0; i < bonus.Length; i++)
        {
            bonus[i].UnPause();
        }
    }
}
