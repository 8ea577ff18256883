/*
 * Plays a short drunk intro. For two seconds an alternate player is shown while the real one is
 * hidden and frozen. The real player is then restored and the alternate hidden, the music is
 * slowed to half pitch, the camera's Waves effect is enabled and the zoom is changed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MorePPEffects
{
    public class Drunk : MonoBehaviour
    {
        public GameObject[] players;
        private AudioSource music;

        void Start()
        {
            music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
            StartCoroutine(Anim());
        }

        IEnumerator Anim()
        {
            players[0].SetActive(true);
            players[1].GetComponent<SpriteRenderer>().enabled = false;
            players[1].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            yield return new WaitForSeconds(2f);
            players[1].GetComponent<SpriteRenderer>().enabled = true;
            players[1].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            // Assigning constraints replaces them, so the player ends up with only rotation
            // frozen.
            players[1].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            players[0].SetActive(false);
            music.pitch = 0.5f;
            Camera.main.gameObject.GetComponent<Waves>().enabled = true;
            Camera.main.orthographicSize = 5.83f;
        }
    }
}
