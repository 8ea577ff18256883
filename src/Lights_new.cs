/*
 * Runs a lamp code puzzle: at start a coroutine shows three digits one after another, each as a
 * lamp pattern held for three seconds, and appends each digit to code. mode[0] is the unlit sprite
 * and mode[1] the lit one, and the patterns use Lamps 0 to 3. Check reads three Text fields, and
 * when they spell code it opens the object named door and disables this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Lights_new : MonoBehaviour {
    public GameObject[] Lamps;
    public Sprite[] mode;

    public string code;
    public string current;

    GameObject door;

    public Text[] texts;

    private void Start() {
        door = GameObject.Find("door");
        StartCoroutine(GenerateCode(3, -1));
        current = "000";
    }

    /// <summary>
    /// y counts the digits still to show and previous is the last digit shown, so one digit never
    /// appears twice in a row; -1 matches no digit.
    /// </summary>
    IEnumerator GenerateCode(int y, int previous) {
        for (int i = 0; i < Lamps.Length; i++) {
            Lamps[i].GetComponent<SpriteRenderer>().sprite = mode[0];
        }
        // With int bounds the upper bound is excluded, so n is 1 to 9.
        int n = UnityEngine.Random.Range(1, 10);
        // On a repeat, a fresh copy starts with the same arguments and this one ends, rolling
        // again without appending.
        if (n == previous) {
            yield return new WaitForSeconds(0);
            StartCoroutine(GenerateCode(y, previous));
            yield break;
        }

        // r is 1 or 2 and picks between two patterns for digits 5, 6 and 7; for example, 6 with r
        // 1 lights lamps 0, 1 and 2, and with r 2 lamps 1 and 3.
        int r = UnityEngine.Random.Range(1, 3);

        code = code + n.ToString();

        if (n == 1) Lamps[0].GetComponent<SpriteRenderer>().sprite = mode[1];
        if (n == 2) Lamps[1].GetComponent<SpriteRenderer>().sprite = mode[1];
        if (n == 3) Lamps[2].GetComponent<SpriteRenderer>().sprite = mode[1];
        if (n == 4) Lamps[3].GetComponent<SpriteRenderer>().sprite = mode[1];
        if (n == 5) {
            if (r == 1) {
                Lamps[1].GetComponent<SpriteRenderer>().sprite = mode[1];
                Lamps[2].GetComponent<SpriteRenderer>().sprite = mode[1];
            }
            else if (r == 2) {
                Lamps[0].GetComponent<SpriteRenderer>().sprite = mode[1];
                Lamps[3].GetComponent<SpriteRenderer>().sprite = mode[1];
            }
        }
        if (n == 6) {
            Lamps[1].GetComponent<SpriteRenderer>().sprite = mode[1];
            if (r == 1) {
                Lamps[0].GetComponent<SpriteRenderer>().sprite = mode[1];
                Lamps[2].GetComponent<SpriteRenderer>().sprite = mode[1];
            }
            else if (r == 2) {
                Lamps[3].GetComponent<SpriteRenderer>().sprite = mode[1];
            }
        }
        if (n == 7) {
            Lamps[3].GetComponent<SpriteRenderer>().sprite = mode[1];
            if (r == 1) {
                Lamps[0].GetComponent<SpriteRenderer>().sprite = mode[1];
                Lamps[1].GetComponent<SpriteRenderer>().sprite = mode[1];
            }
            else if (r == 2) {
                Lamps[2].GetComponent<SpriteRenderer>().sprite = mode[1];
            }
        }
        if (n == 8) {
            Lamps[2].GetComponent<SpriteRenderer>().sprite = mode[1];
            Lamps[0].GetComponent<SpriteRenderer>().sprite = mode[1];
            Lamps[3].GetComponent<SpriteRenderer>().sprite = mode[1];
        }
        if (n == 9) {

            Lamps[1].GetComponent<SpriteRenderer>().sprite = mode[1];
            Lamps[2].GetComponent<SpriteRenderer>().sprite = mode[1];
            Lamps[3].GetComponent<SpriteRenderer>().sprite = mode[1];
        }
        // The next digit's call begins by clearing every lamp, and after the last digit they are
        // cleared here.
        yield return new WaitForSeconds(3);
        y--;
        if (y > 0) {
            StartCoroutine(GenerateCode(y, n));
        }
        else {
            for (int i = 0; i < Lamps.Length; i++) {
                Lamps[i].GetComponent<SpriteRenderer>().sprite = mode[0];
            }
        }
    }

    public void Check() {
        // Only the first three texts are read, matching the three digits generated from Start.
        current = texts[0].text + texts[1].text + texts[2].text;

        if (current == code) {
            door.GetComponent<Door>().Open();
            enabled = false;
        }
    }
}
