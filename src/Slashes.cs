/*
 * Opens the scene's Door once the recorded digits contain ButtCheck.correct; SlashesBtn feeds it
 * digits and uses pr to remember the last pad touched.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Text.RegularExpressions;
public class Slashes : MonoBehaviour {
    string myString;
    Regex pattern;

    public Text txt;
    public int pr;
    public string code;
    Door door;

    // Use this for initialization
    void Start ()
    {
        door = FindObjectOfType<Door>();
        myString = txt.gameObject.GetComponent<Text>().text;

        pattern = new Regex("[1]");
        // The text's 1s become backslashes and then its 2s become forward slashes.
        txt.gameObject.GetComponent<Text>().text = pattern.Replace(myString, @"\");

        myString = txt.gameObject.GetComponent<Text>().text;

        pattern = new Regex("[2]");
        txt.gameObject.GetComponent<Text>().text = pattern.Replace(myString, @"/");
    }
    public void Add(int n)
    {
        code = code + n.ToString();
        // Contains searches the whole history, so earlier wrong digits do not block a later match:
        // correct 121 is found in 2121.
        if (code.Contains(txt.gameObject.GetComponent<ButtCheck>().correct))
        {
            door.Open();
            this.enabled = false;
        }
    }

}
