/*
 * On a mouse click, plays a random sound, flips every linked lamp and its own sprite, then asks
 * TripleCheck whether all lamps are on.
 */
using UnityEngine;

public class TripleToggle : MonoBehaviour
{
    private SpriteRenderer Sprt;
    private AudioSource Source;
    private bool On;
    public TripleCheck Checker;
    public TripleLamp[] Lamps;
    public Sprite[] Imgs;
    public AudioClip[] Sounds;

    void Start()
    {
        Source = GetComponent<AudioSource>();
        Sprt = GetComponent<SpriteRenderer>();
        Sprt.sprite = Imgs[0];
        // Replaces any Checker set in the inspector with the first TripleCheck found in the scene.
        Checker = FindObjectOfType<TripleCheck>();
    }

    private void OnMouseDown()
    {
        // Random.Range with ints excludes the upper bound, so any index of Sounds can be picked.
        Source.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
        for (int i = 0; i < Lamps.Length; i++)
        {
            Lamps[i].Turn();
        }
        if (On == true)
        {
            On = false;
            Sprt.sprite = Imgs[0];
        }
        else
        {
            On = true;
            Sprt.sprite = Imgs[1];
        }
        Checker.Check();
    }
}
