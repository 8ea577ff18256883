/*
 * Generates a three-digit code from digits 1 to 9, shows it in texts, and opens the door with SFX
 * once the button digits collected in current match it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestroyerChecker : MonoBehaviour {

    public string code;
    public string current;
    public Text[] texts;
    public Text[] texts_buttons;
    GameObject door;
	// Use this for initialization
	void Start () {

        door = GameObject.Find("door");
        GenerateCode(3);
        current = "000";
	}

    /// <summary>
    /// With i = 3 the digits go to texts[len-3], texts[len-2] and texts[len-1] in the order they
    /// are appended to code, so the display reads like code.
    /// </summary>
    void GenerateCode(int i)
    {
        int cd = Random.Range(1, 10);
        code = code + cd.ToString();
        texts[(texts.Length) - i].GetComponent<Text>().text = cd.ToString();
        i--;
        if (i != 0)
            GenerateCode(i);
    }

    public void Check(int number)
    {
        char[] carr = current.ToCharArray();
        // number is one-based, and Convert.ToChar needs the button text to be exactly one
        // character.
        carr[number-1] = System.Convert.ToChar(texts_buttons[number - 1].GetComponent<Text>().text);
        current = new string(carr);
        if (current == code)
        {
            door.GetComponent<Door>().SFX = true;
            door.GetComponent<Door>().Open();
            enabled = false;
        }
    }

}
