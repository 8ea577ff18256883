/*
 * Plays HitSound on the first collision with the object named ColName, or with anything when
 * ColName is empty.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class HitOnce : MonoBehaviour {

    public AudioClip HitSound;
    public AudioSource source;
    public string ColName;
    public bool hited;
    void OnCollisionEnter2D(Collision2D col)
    {
        if ((col.gameObject.name == ColName && !hited) || (ColName == string.Empty && !hited))
        {
            StartCoroutine(Hit());
        }
    }
    IEnumerator Hit()
    {
        hited = true;
        source.PlayOneShot(HitSound, 1f);
        yield return new WaitWhile(() => source.isPlaying);
    }
}
