/*
 * Each time the object is enabled, plays one random clip from Sounds. With Once, disables this
 * component after the first play, so OnEnable won't fire again.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlayRandom : MonoBehaviour {

    public AudioClip[] Sounds;
    public bool Once;
    void OnEnable()
    {
        GetComponent<AudioSource>().PlayOneShot(Sounds[Random.Range(0,Sounds.Length)]);
        if (Once)
        {
            enabled = false;
        }
    }
}
