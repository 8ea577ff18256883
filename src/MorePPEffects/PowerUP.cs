/*
 * Runs a ten-second altered state when the player touches this pickup. Awake puts the scene in its
 * normal form: music pitch 1, Crazy-tagged objects off, Normal-tagged ones on, the camera's
 * Headache off, and the pickup visible and solid. On contact the coroutine swaps those groups,
 * plays Sounds[0], reverses the music, turns on camera effects and hides the pickup. Ten seconds
 * later it swaps them back, plays Sounds[1], sets pitch 0.9, leaves Headache at 0.3 with blur,
 * updates the text and disables this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MorePPEffects
{
    public class PowerUP : MonoBehaviour
    {
        public GameObject cam;

        public Text txt;
        public bool OnDrugs;

        public GameObject[] Crazy;
        public GameObject[] Norm;

        void Awake()
        {
            music = GameObject.Find("MusicManager");
            music.GetComponent<AudioSource>().pitch = 1f;
            Crazy = GameObject.FindGameObjectsWithTag("Crazy");
            Norm = GameObject.FindGameObjectsWithTag("Normal");
            // FindGameObjectsWithTag returns only active objects, so the Crazy group has to be
            // gathered here, before it is switched off.
            for (int i = 0; i < Crazy.Length; i++)
            {
                Crazy[i].SetActive(false);
            }

            for (int i = 0; i < Norm.Length; i++)
            {
                Norm[i].SetActive(true);
            }

            cam.GetComponent<Headache>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<SpriteRenderer>().enabled = true;
            Source = GetComponent<AudioSource>();
        }

        public AudioClip[] Sounds;
        AudioSource Source;
        
        private GameObject music;
        void OnTriggerEnter2D(Collider2D col)
        {
            if (col.gameObject.tag == "Player")
            {
                StartCoroutine(Dank());
            }
        }

        IEnumerator Dank()
        {
            for (int i = 0; i < Crazy.Length; i++)
            {
                Crazy[i].SetActive(true);
            }

            for (int i = 0; i < Norm.Length; i++)
            {
                Norm[i].SetActive(false);
            }

            Source.PlayOneShot(Sounds[0]);
            // A negative pitch makes the AudioSource play backwards.
            music.GetComponent<AudioSource>().pitch = -0.9f;
            cam.GetComponent<Headache>().enabled = true;
            cam.GetComponent<AudioReverbFilter>().enabled = true;
            // With the collider and renderer off, the pickup can't fire again during the ten
            // seconds.
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForSeconds(10f);
            for (int i = 0; i < Crazy.Length; i++)
            {
                Crazy[i].SetActive(false);
            }

            for (int i = 0; i < Norm.Length; i++)
            {
                Norm[i].SetActive(true);
            }

            Source.PlayOneShot(Sounds[1]);
            music.GetComponent<AudioSource>().pitch = 0.9f;
            cam.GetComponent<Headache>().strength = 0.3f;
            cam.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
            cam.GetComponent<AudioReverbFilter>().enabled = false;
            txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_drugs3");
            enabled = false;
        }
    }
}
