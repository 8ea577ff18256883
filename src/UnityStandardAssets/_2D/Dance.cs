/*
 * Runs a rhythm minigame: with the player on the platform, releasing E freezes the player, starts
 * the music and spawns arrows that cross a scoring zone. Holding an arrow's key while it overlaps
 * scores a point, and pressing any listed key while none overlaps costs one. After 110 seconds
 * plus a clean-up wait, or at -10 points, Stop restores the player, resumes the MusicManager audio
 * and grades the score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using UnityStandardAssets.ImageEffects;

namespace UnityStandardAssets._2D
{
    public class Dance : MonoBehaviour
    {

        bool InZone;
        bool InCol;
        bool Used;
        /// <summary>
        /// Starts true so Update's restart check stays idle until Dancing launches the first
        /// Flowing; each Flowing run sets it false when its wait ends.
        /// </summary>
        bool Flow = true;

        public int Score;

        /// <summary>
        /// An arrow with Num n accepts Keys[n] or Keys[n + 4], and Update reads Keys[0] to Keys[7],
        /// so eight keys are needed; for example, Num 2 accepts Keys[2] or Keys[6].
        /// </summary>
        public KeyCode[] Keys;
        public Sprite[] ArrowsGood;
        public Sprite ArrowBad;
        public Text txt;
        public Text ScoreTxt;
        public GameObject player;
        public GameObject arrow;
        public Door door;
        AudioSource source;
        AudioSource music2;
        public AudioSource music;

        void Start()
        {
            if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
            {
                txt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
                ScoreTxt.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
            }
            music2 = GameObject.Find("MusicManager").GetComponent<AudioSource>();
            music2.Pause();
            music2.mute = true;
            music.enabled = false;
            txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_dance1");
            source = GetComponent<AudioSource>();
        }

        void OnCollisionEnter2D(Collision2D col)
        {
            if (col.gameObject.tag == "Player")
            {
                InZone = true;
                txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_dance3");
            }
        }

        void OnCollisionExit2D(Collision2D col)
        {
            if (col.gameObject.tag == "Player")
            {
                InZone = false;
                txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_dance1");
            }
        }


        /// <summary>
        /// An arrow that leaves the zone still named DanceArrow(Clone) was never hit, so it shows
        /// one of the lines lvl_dance9 to lvl_dance13 and the bad sprite; hit arrows were renamed
        /// UsedArrow and only clear InCol.
        /// </summary>
        void OnTriggerExit2D(Collider2D col)
        {
            if (col.gameObject.name == "UsedArrow")
            {
                InCol = false;

            }
            if (col.gameObject.name == "DanceArrow(Clone)")
            {
                txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_dance" + Random.Range(9, 14).ToString());
                col.GetComponent<SpriteRenderer>().sprite = ArrowsGood[col.GetComponent<DanceArrow>().Num];
                col.GetComponent<SpriteRenderer>().sprite = ArrowBad;
                InCol = false;
            }
        }
        void OnTriggerStay2D(Collider2D col)
        {
            if (col.name == "DanceArrow(Clone)")
            {

                InCol = true;
                if (Input.GetKey(Keys[col.GetComponent<DanceArrow>().Num]) || Input.GetKey(Keys[col.GetComponent<DanceArrow>().Num + 4]))
                {
                    txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_dance" + Random.Range(4, 9).ToString());
                    Score = Score + 1;
                    ScoreTxt.text = LocalizationManager.instance.GetLocalizedValue("score_text") + Score.ToString();
                    col.GetComponent<SpriteRenderer>().sprite = ArrowsGood[col.GetComponent<DanceArrow>().Num];
                    // The rename stops this arrow from scoring again on later frames.
                    col.name = "UsedArrow";
                }


            }
        }

        void Update()
        {
            if (InZone && !Used)
            {
                if (Input.GetKeyUp(KeyCode.E))
                {

                    Dancing();
                }
            }
            // Flowing sets Flow false as its wait ends, so this starts the next cycle and arrow;
            // the new Flowing sets Flow back to true before its first yield, so each cycle starts
            // only once.
            if (!Flow)
            {
                StopCoroutine(Flowing());
                StartCoroutine("Flowing");
            }
            // Presses with no arrow in the zone cost a point, and reaching -10 ends the game at
            // once.
            if (Used && !InCol)
            {
                if (Input.GetKeyDown(Keys[0]) || Input.GetKeyDown(Keys[1]) || Input.GetKeyDown(Keys[2]) ||
                    Input.GetKeyDown(Keys[3]) || Input.GetKeyDown(Keys[4]) || Input.GetKeyDown(Keys[5]) || Input.GetKeyDown(Keys[6]) || Input.GetKeyDown(Keys[7]))
                {
                    txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_dance" + Random.Range(9, 14).ToString());
                    Score = Score - 1;
                    ScoreTxt.text = LocalizationManager.instance.GetLocalizedValue("score_text") + Score.ToString();
                    if (Score <= -10)
                        Stop();
                }
            }

        }

        IEnumerator Flowing()
        {
            Instantiate(arrow, new Vector2(-4, 1), Quaternion.identity);
            Flow = true;
            // Range(1, 4) gives 1, 2 or 3, choosing a gap of 1.846, 0.923 or 0.4615 seconds.
            int r = Random.Range(1, 4);
            if (r == 1)
                yield return new WaitForSeconds(1.846f);
            else if (r == 2)
                yield return new WaitForSeconds(0.923f);
            else if (r == 3)
                yield return new WaitForSeconds(0.4615f);
            Flow = false;
        }
        IEnumerator Wait()
        {
            // The named stop ends the arrow loop during its wait, which leaves Flow true so Update
            // does not restart it; grading then waits until no Stuff-tagged objects remain, plus
            // three seconds.
            yield return new WaitForSeconds(110);
            StopCoroutine("Flowing");
            yield return new WaitUntil(() => GameObject.FindGameObjectsWithTag("Stuff").Length == 0);
            yield return new WaitForSeconds(3);
            Stop();
        }

        void Stop()
        {

            // At 80 or more the door opens, and at 100 or more the achievement is also triggered;
            // at -10 or less the failure line replaces the message. For example, 85 opens the door
            // with lvl_dance14, and 50 shows lvl_dance15.
            if (Score >= 80)
            {
                door.Open();
                txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_dance14");
                if (Score >= 100)
                    SteamAchievemnt.TriggerAchievement("ACH_DANCE_MASTER");
            }
            else
                txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_dance15");
            if (Score <= -10)
                txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_dance16");
            music.enabled = false;

            player.GetComponent<Animator>().SetBool("Dance", false);
            player.GetComponent<Platformer2DUserControl>().enabled = true;
            player.GetComponent<PlatformerCharacter2D>().enabled = true;
            // Clearing the constraints and then setting FreezeRotation leaves only rotation
            // frozen, undoing Dancing's FreezeAll.
            player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            player.GetComponent<BoxCollider2D>().enabled = true;
            player.GetComponent<CircleCollider2D>().enabled = true;
            Camera.main.gameObject.GetComponent<Animator>().enabled = false;
            Camera.main.gameObject.GetComponent<Fisheye>().enabled = false;
            GetComponent<Animator>().enabled = false;
            // Removing this component ends the minigame for good and stops its running coroutines;
            // Destroy takes effect after this frame, so the lines below still run.
            Destroy(GetComponent<Dance>());
            transform.Find("Grid").gameObject.SetActive(false);
            music2.mute = false;
            music2.UnPause();


        }


        void Dancing()
        {
            // Started by name so that Wait's named StopCoroutine can end it, just as it can the
            // runs Update starts by name.
            StartCoroutine("Flowing");
            StartCoroutine(Wait());
            music.enabled = true;
            transform.Find("Grid").gameObject.SetActive(true);
            player.GetComponent<Platformer2DUserControl>().enabled = false;
            player.GetComponent<PlatformerCharacter2D>().enabled = false;
            player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            player.GetComponent<BoxCollider2D>().enabled = false;
            player.GetComponent<CircleCollider2D>().enabled = false;
            player.GetComponent<Animator>().SetBool("Dance", true);
            Camera.main.gameObject.GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().enabled = true;
            Used = true;


        }
    }
}
