/*
 * A memory stage. Start disables player control and moves three platforms to random points inside
 * their min and max boxes. A countdown is then shown on screen. After five seconds it shows a
 * second localized message, hides the platforms' sprites, restores control, disables the
 * AudioSource and switches itself off. The platforms stay where they were placed, but invisible.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets._2D
{ 
	public class Memory : MonoBehaviour {
        
        public GameObject pl1, pl2, pl3;

        public Vector2 min1, max1;
        public Vector2 min2, max2;
        public Vector2 min3, max3;

        public Text _text;
        float seconds;
        float startTime;

        public GameObject player;

        void Start () {

            // The font is replaced only when a font resource named after the saved language
            // exists.
            if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
            {
                _text.font = Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) as Font;
            }

            player.GetComponent<Platformer2DUserControl>().enabled = false;
            startTime = Time.time;
            // The float Random.Range includes both ends. Generate returns the same object it
            // moved, so each field keeps its reference.
            pl1 = Generate(pl1, Random.Range(min1.x, max1.x), Random.Range(min1.y, max1.y));
            pl2 = Generate(pl2, Random.Range(min2.x, max2.x), Random.Range(min2.y, max2.y));
            pl3 = Generate(pl3, Random.Range(min3.x, max3.x), Random.Range(min3.y, max3.y));
        }
        
        void Update () {
            float t = Time.time - startTime;
            seconds = t % 60f;

            // The number shown is (int)(6 - seconds), so 0.4 s shows 5 and 4.9 s shows 1. Past 5
            // s, the message is replaced in the same frame.
            _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_memory1") + "\n" + (int)(6 - seconds);

            if (seconds > 5)
            {
                _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_memory2");

                pl1.GetComponent<SpriteRenderer>().enabled = false;
                pl2.GetComponent<SpriteRenderer>().enabled = false;
                pl3.GetComponent<SpriteRenderer>().enabled = false;

                player.GetComponent<Platformer2DUserControl>().enabled = true;
                GetComponent<AudioSource>().enabled = false;

                this.enabled = false;

            }
        }

        GameObject Generate (GameObject pl, float x, float y)
        {
            pl.gameObject.GetComponent<Transform>().position = new Vector2(x, y);
            return pl;
        }
    }
}
