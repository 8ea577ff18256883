/*
 * Checks a letter puzzle: Check joins the texts in order and compares the result with correct, and
 * on a match Win lets the letter bodies fall, opens the object named door and disables this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Chipered {
    public string Before;
    public string After;
}

public class LettersCheck : MonoBehaviour {

    public bool Randomize;
    public Chipered[] words;

    public string correct;
    public string current;

    public Text[] texts;

    GameObject door;

    private void Start() {
        door = GameObject.Find("door");
    }

    public void Check() {

        for (int i = 0; i < texts.Length; i++) {
            current += texts[i].text;
        }

        if (correct == current) {
            Win();
        }
        // Resetting current makes each Check build its string afresh instead of appending to the
        // last attempt.
        current = null;
    }

    void Win() {
        Debug.Log("win");

        for (int i = 0; i < texts.Length; i++) {
            texts[i].GetComponentInParent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            texts[i].GetComponentInParent<Rigidbody2D>().mass = 15f;
        }

        door.GetComponent<Door>().Open();
        enabled = false;

    }
}
