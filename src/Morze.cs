/*
 * Builds a three-letter target word from random picks in _letters and shows their matching _values
 * codes, separated by spaces. Each button index f writes its label's character into position f of
 * current. When current equals the word, the object named "door" opens and this component disables
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Morze : MonoBehaviour {

    public string[] _letters;
    public string[] _values;

    public Text _text;

    public string _word;
    public string current;
    GameObject door;
    public GameObject[] buttons;

    public void Start()
    {
        // current starts with three placeholder characters, so Check can overwrite any of the
        // three slots.
        current = "000";

        Create(3);

        door = GameObject.Find("door");
    }

    void Create (int k)
    {
        // Each recursive call appends one pick until k reaches zero. Picks can repeat, and both
        // the word and the text are appended to any existing contents.
        if (k != 0)
        {
            int r = Random.Range(0, _letters.Length);

            _word += _letters[r];
            _text.text += _values[r] + " ";

            k--;

            Create(k);
        }
    }

    public void Check (int f)
    {
        char[] buffer = current.ToCharArray();
        // Convert.ToChar on a string throws unless the label is exactly one character.
        buffer[f] = System.Convert.ToChar(buttons[f].GetComponentInChildren<Text>().text);
        current = new string(buffer);

        if (current == _word)
        {
            door.GetComponent<Door>().Open();
            this.enabled = false;
        }
    }
}
