/*
 * Each press plays the key's clip, appends its label and a dash to PianoMain's played text, and
 * lets PianoMain check for the tune.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[RequireComponent(typeof(AudioSource))]
public class PianoKey : MonoBehaviour
{
    public AudioClip Sound;
    AudioSource source;
    private PianoMain main;
    public string KeyName;

    private void Start()
    {
        main = transform.parent.parent.gameObject.GetComponent<PianoMain>();
        source = GameObject.Find(name + "|" + transform.parent.name).GetComponent<AudioSource>();
        // Takes the ninth character of the parent's name, so Key C under a parent whose ninth
        // character is 3 gives C[3].
        KeyName = name.Replace("Key ", String.Empty) + "[" + transform.parent.name.Substring(8, 1) + "]";
    }

    public void Press()
    {
        source.PlayOneShot(Sound);
        main.played += KeyName + "-";
        main.Check();
    }
}
