/*
 * Opens the door once every combo piece's flag, stored as boolname plus a one-based index, is set:
 * Check scans the flags, and when all pass, Correct drops the pieces, waits WaitTime, plays the
 * sound, opens the door, clears the flags and disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComboCheck : MonoBehaviour {

    Door door;
    public GameObject[] combos;
    public AudioClip sound;
    public string CorrectComb;
    public string boolname;
    public float WaitTime;

    // Use this for initialization
    void Start () {
        door = FindObjectOfType<Door>();
	}

    public void Check()
    {
        // With three combos the keys are boolname1 to boolname3; the first unset key breaks out
        // before i reaches the length.
        for (int i = 1; i < combos.Length + 1; i++)
        {
            if (!PlayerPrefsX.GetBool(boolname+i.ToString()))
                break;
            if (i == combos.Length)
            {
                StartCoroutine(Correct());
            }
        }
        
    }

    IEnumerator Correct()
    {
        for (int i = 0; i < combos.Length ; i++)
        {
            combos[i].AddComponent<Rigidbody2D>().mass = 15f;
        }
        yield return new WaitForSeconds(WaitTime);
        GetComponent<AudioSource>().PlayOneShot(sound, 1);
        door.Open();
        for (int i = 0; i < 8 ; i++)
        {
            PlayerPrefsX.SetBool(boolname+i.ToString(), false);
        }
        enabled = false;
    }
}
