/*
 * Runs a quick-draw duel: after a random wait a clock sounds, and the player has a short random
 * window to click. A click in time stops the duel coroutine, and Check shows the player winning.
 * If no click comes, the cowboy shoots and the player loses. A click before the signal removes
 * this object, and Freeze ignores clicks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets._2D
{
    public class GunDone : MonoBehaviour
    {
        private AudioSource source;
        public Transform arrow;
        public GameObject gun;
        public GameObject laser;
        public Cowboy guy;
        public SpriteRenderer cowboy;
        public Text _text;
        public AudioClip ClockSound;
        public AudioClip ShootSound;
        public Sprite PlayerShoot;
        public Sprite PlayerKilled;
        public Sprite CowboyShoot;
        public Sprite CowboyKilled;
        private GameObject Player;
        private bool shot;
        public bool timeUp;
        private bool Started;
        public bool Freeze;

        void Start()
        {
            Player = GameObject.FindGameObjectWithTag("Player");
            source = GetComponent<AudioSource>();
            StartCoroutine("Shoot");
        }

        IEnumerator Shoot()
        {
            // The integer overload of Range excludes 7, so the wait is a whole number of seconds
            // from 1 to 6.
            yield return new WaitForSeconds(Random.Range(1, 7));
            Started = true;
            arrow.eulerAngles = new Vector2(0, 0);
            source.Stop();
            source.PlayOneShot(ClockSound, 1f);
            timeUp = false;
            // The click window lasts 0.25 to 0.4 seconds; Update accepts a click only while timeUp
            // is false.
            yield return new WaitForSeconds(Random.Range(0.25f, 0.4f));
            timeUp = true;
            // This point is reached only if no click stopped the coroutine during the window, and
            // control and animation stay off afterwards.
            Player.GetComponent<Platformer2DUserControl>().enabled = false;
            Player.GetComponent<Animator>().enabled = false;
            if (!shot)
            {
                Player.GetComponent<SpriteRenderer>().sprite = PlayerKilled;
                source.PlayOneShot(ShootSound, 1f);
                cowboy.sprite = CowboyShoot;
                laser.SetActive(true);
                laser.transform.position = new Vector2(4.461f, -2.01f);
                gun.SetActive(true);
                gun.transform.position = new Vector2(-4.4f, -2f);
                gun.transform.localScale = new Vector2(-1, 1);
                yield return new WaitForSeconds(0.25f);
                laser.SetActive(false);
                _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_cowboy3");
            }
        }

        /// <summary>
        /// Plays the player's winning shot: the laser shows for half a second, then after another
        /// second movement and animation are re-enabled and the win message appears.
        /// </summary>
        IEnumerator Check()
        {
            if (shot)
            {
                Player.GetComponent<SpriteRenderer>().sprite = PlayerShoot;
                source.PlayOneShot(ShootSound, 1f);
                cowboy.sprite = CowboyKilled;
                laser.SetActive(true);
                laser.transform.position = new Vector2(5.1335f, -2.01f);
                gun.SetActive(true);
                gun.transform.position = new Vector2(4.4f, -2f);
                gun.transform.localScale = new Vector2(1f, 1);
                yield return new WaitForSeconds(0.5f);
                laser.SetActive(false);
                yield return new WaitForSeconds(1f);
                Player.GetComponent<Platformer2DUserControl>().enabled = true;
                Player.GetComponent<Animator>().enabled = true;
                _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_cowboy2");
            }
        }

        void Update()
        {
            // Started becomes true only when the clock sounds, so any earlier click takes the
            // false-start branch.
            if (Input.GetMouseButtonDown(0) && !Freeze)
            {
                if (Started)
                {
                    // A click after the window closes, or a second click, is ignored.
                    if (!timeUp && !shot)
                    {
                        shot = true;
                        // Stopping the coroutine by name works because Shoot was started by name.
                        StopCoroutine("Shoot");
                        StartCoroutine(Check());
                    }
                }
                else
                {
                    //Тупое нажатие
                    Player.GetComponent<SpriteRenderer>().sprite = PlayerShoot;
                    _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_cowboy4");
                    // Destroying this object ends the duel, and the pending Shoot coroutine stops
                    // with it.
                    Destroy(gameObject);
                }
            }
        }
        public void SetFreeze(bool state)
        {
            Freeze = state;
        }
    }
}
