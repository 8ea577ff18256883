/*
 * Holds a target on/off pattern for a row of levers and opens a door when the levers match it. In
 * old mode, Start draws five random targets into Correct and writes them into the hint text. In
 * new mode, Start builds Correct2 as the inverse of the inspector-set Correct, and either pattern
 * then opens the door. Each Lever calls Check after it is switched.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeverCheck : MonoBehaviour {

    public bool[] Correct = new bool[5];

    public Lever[] Levers;
    public string s = "12345";
    public Text txt;
    public Door door;
    bool[] Correct2;

    public bool _new;

    AudioSource source;

	void Start () {
        source = transform.Find("AudioSource").gameObject.GetComponent<AudioSource>();
        source.enabled = false;

        if (!_new)
        {
            Old();
        }
        else
        {
            New();
        }
	}

    public void Check ()
    {
        source.enabled = false;
        // Levers are compared in order and the loop stops at the first mismatch, so the door opens
        // only when the last index is reached. The sound is enabled if any lever checked up to
        // that point is on. Correct needs at least Levers.Length entries.
        for (int i = 0; i < Levers.Length; i++)
        {
            if (Levers[i].Active)
            {
                source.enabled = true;
            }
            if (Levers[i].Active != Correct[i])
            {
                break;
            }
            if (i == Levers.Length - 1)
            {
                door.Open();
                this.enabled = false;
            }
        }
        // Correct2 is filled only by New, so this second pass runs only in new mode. There, the
        // inverse pattern also opens the door.
        if (_new)
        {
            for (int i = 0; i < Levers.Length; i++)
            {

                if (Levers[i].Active)
                {
                    source.enabled = true;
                }
                if (Levers[i].Active != Correct2[i])
                {
                    break;
                }
                if (i == Levers.Length - 1)
                {
                    door.Open();
                    this.enabled = false;
                }
            }
        }
    }

    void Old () { 

        // If all five values are equal after the fifth draw, setting i to -1 restarts the loop.
        // This makes the final pattern always mix on and off targets.
        for (int i = 0; i < 5; i++)
        {
            Correct[i] = Random.value > 0.5f;

            if (i == 4 && System.Array.TrueForAll(Correct, c => c == Correct[0]))
            {
                i = -1;
            }
        }

        // Each digit 1 to 5 in s becomes x for an on target or o for an off one. With s "12345"
        // and targets on, off, off, on, off, the hint reads "xooxo".
        for (int i = 0; i < 5; i++)
        {
            string _value = (i + 1).ToString();

            if (Correct[i])
            {
                s = s.Replace(_value, "x");
            }
            else
            {
                s = s.Replace(_value, "o");
            }
        }
        txt.text = s;
    }

    void New () { 
        // Correct2 is the element-wise negation of Correct, with the same length.
        Correct2 = new bool[Correct.Length];

        for (int i = 0; i < Correct2.Length; i ++)
        {
            if (Correct[i])
            {
                Correct2[i] = false;
            } else
            {
                Correct2[i] = true;
            }
        }
    }
}
