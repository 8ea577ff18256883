/*
 * Tracks one collectible by its position in the saved "cat" string: when clicked, character
 * number−1 becomes '1', and a '1' there hides the object on load.
 */
using UnityEngine;

public class CatCollect : MonoBehaviour {
    public int number;
    // Use this for initialization
    void Start () {
        // Padding with '0' makes the string at least number long, so a saved "1" with number 3
        // reads as "100" and index 2 is '0'.
        if (PlayerPrefs.GetString("cat").PadRight(number, '0').Substring(number - 1, 1) == "1")
        {
            this.gameObject.SetActive(false);
        }
    }
	
    void OnMouseDown()
    {
        string current = PlayerPrefs.GetString("cat").PadRight(number, '0');
        char[] strCast = current.ToCharArray();
        strCast[number - 1] = '1';
        current = new string(strCast);
        PlayerPrefs.SetString("cat", current);
        Destroy(this.gameObject);
    }
}
