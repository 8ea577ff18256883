/*
 * Joins the label texts of the buttons in array order and compares the result with code. On a
 * match, the door opens with its sound flag set and the buttons gain physics with mass 15.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowCheck : MonoBehaviour
{
    Door door;
    public string code, current;
    public Button[] text;

    // Use this for initialization
    void Start()
    {
        // Whichever Door FindObjectOfType returns first is the one this puzzle opens.
        door = FindObjectOfType<Door>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Check()
    {
        current = string.Empty;
        for (int i = 0; i < text.Length; i++)
        {
            current += text[i].GetComponentInChildren<Text>().text;
        }

        if (current == code)
        {
            door.GetComponent<Door>().SFX = true;
            door.GetComponent<Door>().Open();

            for (int i = 0; i < text.Length; i++)
            {
                text[i].GetComponent<Rigidbody2D>().isKinematic = false;
                text[i].GetComponent<Rigidbody2D>().mass = 15;
            }

        }
    }
}
