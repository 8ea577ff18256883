/*
 * Steps a Text through the words array. current starts at −1, so the first Next shows words[0].
 * Next stops at the last entry and Prev at the first.
 */
using UnityEngine.UI;
using UnityEngine;

public class NextSlide : MonoBehaviour
{
    public string[] words;
    public AudioClip powerup;
    public int current;
    public Text txt;
    public AudioSource source;

    // Use this for initialization
    void Start()
    {
        current = -1;
        txt = GetComponent<Text>();
        source = GetComponent<AudioSource>();
    }

    public void Next()
    {
        if (current < words.Length - 1)
        {
            current++;
            txt.text = words[current];
        }
    }

    public void Prev()
    {
        // Prev never returns to the blank −1 state.
        if (current > 0)
        {
            current -= 1;
            txt.text = words[current];
        }
    }
}
