/*
 * Closes the scene's door, shows a random expression of the form x + y * z with single digits, and
 * opens the door when Check receives a Text holding the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class MathsCheck : MonoBehaviour {

    int x, y, z, res;
    public Text _text;
    Door door;

	void Start () {

        door = FindObjectOfType<Door>();
        door.Close();

        x = Random.Range(1, 10);
        y = Random.Range(1, 10);
        z = Random.Range(1, 10);
        // Multiplication binds first: 2 + 3 * 4 gives 14.
        res = x + y * z;

        _text.text = x.ToString() + "+" + y.ToString() + "*" + z.ToString() + "=";

    }
	
	void Update () {
		
	}

    public void Check (Text _result) {
        // The comparison is an exact string match, so spaces or leading zeros fail.
        if (_result.text == res.ToString()) {
            door.Open();
        }
    }
}
