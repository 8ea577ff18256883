/*
 * On a 2D collision with anything not tagged Player, plays one of Sounds, at a random pitch when
 * Pitcher is set, never repeating the previous clip when there are two or more.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class HitSound : MonoBehaviour {

    public AudioClip[] Sounds;
    public bool Pitcher;

	void OnCollisionEnter2D (Collision2D col)
    {
        if (col.gameObject.tag != "Player") {

            if (Pitcher)
                this.GetComponent<AudioSource>().pitch = Random.RandomRange(0.75f, 1.3f);

            while (r == prev && Sounds.Length > 1) {
                r = Random.Range(0, Sounds.Length);
            }

            prev = r;

            this.GetComponent<AudioSource>().PlayOneShot(Sounds[r]);

        }
    }

    int prev;
    int r;

}
