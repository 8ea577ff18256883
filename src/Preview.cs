/*
 * Tracks a code built from a row of Text elements and opens the scene's Door once the code
 * matches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Preview : MonoBehaviour {
    public string code;
    string current;
    public Text[] text;
    string save;
    Door door;
    public GameObject pl;
    void Start () {
        for (int i = 0; i < text.Length; i++)
        {
            current = current + text[i].text;
        }

        door = FindObjectOfType<Door>();
	}
    public void Check(int k)
    {
        // Check(k) swaps the character at index k for text[k].text, so each Text must hold one
        // character: with current 1234, k 1 and text[1] holding 7, save is 34, the prefix is 1,
        // and current becomes 1734.
        save = current.Remove(0, k + 1);

        current = current.Remove(k, current.Length - k);
        current = current + text[k].text + save;

        if (current == code)
        {
            door.Open();
            this.enabled = false;
            if (pl != null)
            {
                pl.GetComponent<PlatformMover>().enabled = true;
            }
            if (this.gameObject.GetComponent<DevRoom>() != null)
            {
                this.gameObject.GetComponent<DevRoom>().Unlock();
            }
        }
    }
}
