/*
 * Checks blocks clicked in order against Correct. DirObj calls Append or Remove, and Check
 * compares only the newest entry with the same position in Correct: a mismatch releases every
 * block and clears the sequence, and a match at the last position opens the door.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;


public class DirCheck : MonoBehaviour
{
    public Door _Door;

    public DirObj[] Blocks;

    public List<int> Correct = new List<int>();
    public List<int> Current = new List<int>();

    public AudioClip[] FailSounds;
    public AudioClip[] CorrectSounds;

    private AudioSource source;

    private int prev;

    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    public void Append(int ID)
    {
        Current.Add(ID);
        Check();
    }

    public void Remove(int ID)
    {
        Current.Remove(ID);
        // Skipped when empty, since Check reads the last entry.
        if (Current.Count > 0)
            Check();

    }
    public void Check()
    {
        int a = Current.Count - 1;
        int i = 0;
        // Rerolls until the index differs from the previous one, and it stays 0 with a single
        // correct sound. FailSounds uses the same index, so it needs at least as many clips.
        while (i == prev && CorrectSounds.Length > 1)
            i = UnityEngine.Random.Range(0, CorrectSounds.Length);
        prev = i;
        Debug.Log(i);
        if (Current[a] != Correct[a])
        {
            for (int x = 0; x < Blocks.Length; x++)
            {
                Blocks[x].Deactive();
                Current.Clear();

            }
            source.PlayOneShot(FailSounds[i]);
        }
        else
        {
            source.PlayOneShot(CorrectSounds[i]);
            if (a == Correct.Count - 1)
            {

                _Door.Open();

            }
        }
    }
}
