/*
 * Cycles a UI Text through the letters A to Z, with i as the offset from 'A' (65): Click steps
 * forward and RightClick steps back, both wrapping around.
 */
using UnityEngine;
using UnityEngine.UI;

public class LetterButton : MonoBehaviour {

    LettersCheck Main;

    int i = 0;

    private void Start() {
        GetComponent<Text>().text = 'A'.ToString();
    }

    public void Click() {
        i++;
        if (i == 26) {
            i = 0;
        }

        GetComponent<Text>().text = ((char)(65 + i)).ToString();
    }

    public void RightClick() {

        // Acts only on the frame the right mouse button goes down.
        if (Input.GetMouseButtonDown(1)) {
            i--;
            if (i == -1) {
                i = 25;
            }

            GetComponent<Text>().text = ((char)(65 + i)).ToString();
        }
    }
}
