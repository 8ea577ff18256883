/*
 * Flashes a three-digit code one digit at a time, then waits for the player to enter it.
 * GenerateCode and Number call each other. GenerateCode picks a digit, appends it to code and
 * starts Number. Number lights that digit's dots for three real-time seconds and calls
 * GenerateCode with one fewer digit left; at zero all dots go dark. Check compares the three Text
 * fields with code, and on a match it opens the door with SFX and gives every dot gravity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumbersBulge : MonoBehaviour {
    
    public GameObject[] allDots;

    [System.Serializable]
    public class NumbersList
    {
        public int num;
        public GameObject[] Dots;
    }
    public NumbersList[] List;

    public Sprite on, off;
    int i;

    int currentCount = 0;

    int count = 2;

    public int[] num;
    GameObject door;

    public Text[] text;

    public string current, code;

    private void Start()
    {
        door = GameObject.Find("door");

        current = text[0].text + text[1].text + text[2].text;

        // Digits are appended to whatever code already holds.
        GenerateCode(3, -1);
    }

    public void Check (int number)
    {
        current = text[0].text + text[1].text + text[2].text;

        char[] buffer = current.ToCharArray();
        // number is 1-based. The character copied in is the one current already holds there, and
        // the label must be a single character for Convert.ToChar.
        buffer[number - 1] = System.Convert.ToChar(text[number - 1].GetComponent<Text>().text);
        current = new string(buffer);

        if (current == code)
        {
            door.GetComponent<Door>().SFX = true;
            door.GetComponent<Door>().Open();
            Disable(true);
            this.enabled = false;
        }
    }

    void GenerateCode (int i, int previous) {
        
        if (i != 0)
        {
            // Digits are 1 to 9 because the integer Range excludes 10. A digit equal to the
            // previous one is redrawn with the same count left, so adjacent digits always differ.
            int rand = UnityEngine.Random.Range(1, 10);

            if (rand == previous)
            {
                GenerateCode(i, previous);
            } else
            {
                code += rand;
                previous = rand;
                StartCoroutine(Number(rand, previous, i));
            }
        } else
        {
            Disable(false);
        }
        
    }

    IEnumerator Number (int i, int previous, int length)
    {
        Disable(false);

        // List is indexed by the digit itself, so it needs entries up to index 9.
        for (int j = 0; j < List[i].Dots.Length; j++)
        {
            List[i].Dots[j].gameObject.GetComponent<SpriteRenderer>().sprite = on;
        }

        // WaitForSecondsRealtime ignores Time.timeScale.
        yield return new WaitForSecondsRealtime(3);

        length--;
        GenerateCode(length, previous);
    }

    void Disable(bool gravity)
    {
        for (int i = 0; i < allDots.Length; i++)
        {
            allDots[i].gameObject.GetComponent<SpriteRenderer>().sprite = off; 
            if (gravity)
            {
                allDots[i].gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
            }
        }
    }
}
