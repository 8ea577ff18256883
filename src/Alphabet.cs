/*
 * Checks letters typed into Text fields. If their concatenation matches correct, the door opens;
 * if it matches one of the listed wrong words, that word's object falls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Alphabet : MonoBehaviour
{
    [System.Serializable]
    public class WordsList
    {
        public string word;
        public GameObject gameObject;
    }
    public WordsList[] List;
    public string correct;
    public Text[] texts;
    GameObject door;
    public string current;

    private void Start()
    {
        door = GameObject.Find("door");
    }
    public void Check()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            current += texts[i].text;
        }

        if (current == correct)
        {
            Win();
        }
        else
        {
            for (int i = 0; i < List.Length; i++)
            {
                if (current == List[i].word)
                {
                    // Replacing the word with " " means this object is dropped only once.
                    List[i].word = " ";
                    List[i].gameObject.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                }
            }
        }
        // Concatenating onto null yields the joined text, so clearing to null is enough for the
        // next call.
        current = null;
    }

    private void Win()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            // The letter bodies become dynamic with mass 15, and the component then disables
            // itself.
            texts[i].GetComponentInParent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            texts[i].GetComponentInParent<Rigidbody2D>().mass = 15;
        }
        door.GetComponent<Door>().Open();
        enabled = false;
    }
}
