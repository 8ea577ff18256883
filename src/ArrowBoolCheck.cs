/*
 * Holds a hidden up/down pattern in Correct and opens the door once every child ArrowBool's Up
 * matches it. Generate builds a pattern with two to four ups and shows it according to Type, as
 * flipped hands, even or odd numbers, or up and down clips per slot. ArrowBool calls Check after
 * each click, and Sound replays the pattern as a clip sequence while the music is muted. Hands,
 * Numbers and Sources are read by Correct's index and Correct by Objs' index, so each must be long
 * enough to cover the other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArrowBoolCheck : MonoBehaviour
{
    public BoolCheckType Type;
    public bool Randomize;
    public bool KillingGravity;
    public int[] Numbers;
    public int[] odd;
    public int[] even;
    public AudioClip[] Sounds;
    public bool[] Correct;
    public Transform[] Hands;
    /// <summary>
    /// Each slot's digit in this string is replaced by x for up or o for down. Start regenerates
    /// unless the string already holds both letters, which the default never does.
    /// </summary>
    public string generated = "012345678";
    public ArrowBool[] Objs;
    public Door door;
    public Text txt;
    public GameObject Explosion;
    
    private AudioSource Source;
    private AudioSource Music;
    private int played;

    public AudioSource[] Sources;
    private void Start()
    {
        Source = GetComponent<AudioSource>();
        Music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        // Waves puzzles keep the music muted so the slot sounds can be heard. Check and the end of
        // Play unmute it.
        if (Type == BoolCheckType.Waves)
        {
            Music.mute = true;
        }
        if (Randomize)
        {
            if (generated == null || !generated.Contains("x") || !generated.Contains("o"))
            {
                Generate();
            }
        }
    }
    private void Generate()
    {
        uint d1 = 0;
        uint d2 = 0;
        for (int i = 0; i < Correct.Length; i++)
        {
            if (Random.Range(0, 2) == 1)
            {
                // x - up, o - down
                d1++;
                // Replace only acts while the digit is still present, so only single-digit slot
                // indices 0 to 8 get marked.
                generated = generated.Replace(i.ToString(), "x");
                if (Type == BoolCheckType.Movement)
                {
                    Hands[i].localScale = new Vector2(1, -1);
                }
                Correct[i] = true;
                if (Type == BoolCheckType.Parity)
                {
                    Numbers[i] = even[Random.Range(0, even.Length)];
                }
                if (Type == BoolCheckType.Waves)
                {
                    if (Type == BoolCheckType.Waves)
                    {
                        Sources[i].clip = Sounds[1];
                        Sources[i].enabled = true;
                    }
                }
            }
            else
            {
                d2++;
                Correct[i] = false;
                if (Type == BoolCheckType.Movement)
                {
                    Hands[i].localScale = new Vector2(1, 1);
                }
                generated = generated.Replace(i.ToString(), "o");
                if (Type == BoolCheckType.Parity) {
                    Numbers[i] = odd[Random.Range(0, odd.Length)];
                }
                if (Type == BoolCheckType.Waves)
                {
                    Sources[i].clip = Sounds[0];
                    Sources[i].enabled = true;
                }
            }
        }
        // If fewer than two slots landed on one side, two random slots are forced to that side,
        // and both picks may hit the same slot. Example: five slots all up give d2 = 0, so two
        // slots are set down, leaving three or four ups.
        if(d1 < 2)
        {
            //x
            for (int i = 0; i < 2; i++)
            {
                int nb = Random.Range(0, Correct.Length);
                if (Type == BoolCheckType.Movement)
                {
                    Hands[nb].localScale = new Vector2(1, -1);
                }
                Correct[nb] = true;
                if (Type == BoolCheckType.Parity)
                {
                    Numbers[nb] = even[Random.Range(0, even.Length)];
                }
                if (Type == BoolCheckType.Waves)
                {
                    Sources[nb].Stop();
                    Sources[nb].clip = Sounds[1];
                    Sources[nb].Play();
                }
            }
        }
        if (d2 < 2)
        {
            //o
            for (int i = 0; i < 2; i++)
            {
                int nb = Random.Range(0, Correct.Length);
                if (Type == BoolCheckType.Movement)
                {
                    Hands[nb].localScale = new Vector2(1, 1);
                }
                Correct[nb] = false;
                if (Type == BoolCheckType.Parity)
                {
                    Numbers[nb] = odd[Random.Range(0, odd.Length)];
                }
                if (Type == BoolCheckType.Waves)
                {
                    Sources[nb].Stop();
                    Sources[nb].clip = Sounds[0];
                    Sources[nb].Play();
                }
            }
        }
        if (Type == BoolCheckType.Parity)
        {
            txt.text = string.Join("|", System.Array.ConvertAll(Numbers, x => x.ToString()));
        }
        // This is the final guard: a pattern with fewer than two or more than four ups is thrown
        // away and Generate runs again.
        int check = 0;
        for (int i = 0; i < Correct.Length; i++)
        {
            if (Correct[i])
            {
                check++;
            }
            if (i == Correct.Length - 1)
            {
                if (check < 2 || check > 4)
                {
                    Generate();
                }
            }
        }
    }
    public void Check()
    {
        bool b = true;
        for (int k = 0; k < Objs.Length; k++)
        {
            if(Objs[k].Up != Correct[k])
            {
                b = false;
                break;
            }
        }
        if (b)
        {
            // KillingGravity lets every arrow fall by clearing all of its Rigidbody2D constraints.
            if (KillingGravity)
            {
                foreach (ArrowBool o in Objs)
                    o.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            }
            door.Open();
            Music.mute = false;
            enabled = false;
        }
    }
    public void Sound()
    {
        // Restarting cancels any playback in progress, so the sequence begins again from the first
        // slot.
        StopAllCoroutines();
        StartCoroutine(Play());
    }
    private IEnumerator Play()
    {
        // played is reset only when a playback finishes, so more than ten restarts in a row spawn
        // Explosion at the object named Play us out and destroy that object.
        played++;
        if (played > 10)
        {
            Debug.Log("stupid.");
            GameObject go = GameObject.Find("Play us out");
            Instantiate(Explosion, go.transform.position, Quaternion.identity);
            Destroy(go);
        }
        Music.mute = true;
        for (int i = 0; i < Correct.Length; i++)
        {
            // Convert.ToInt32 turns false into 0 and true into 1, so down slots play Sounds[0] and
            // up slots play Sounds[1]. Each clip waits for the previous one to end.
            Source.PlayOneShot(Sounds[System.Convert.ToInt32(Correct[i])], 1f);
            yield return new WaitWhile(() => Source.isPlaying);
        }
        played = 0;
        Music.mute = false;
    }
}
