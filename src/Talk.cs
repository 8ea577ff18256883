/*
 * Shows one line from a text asset per visit, chosen by a counter saved per scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Talk : MonoBehaviour
{
    public TextAsset txt;
    public string[] textlines;
    public int curline;
    public int endline;
    Text _text;
    public int lol;

    void Start()
    {
        _text = GetComponent<Text>();

        int scene = SceneManager.GetActiveScene().buildIndex - 1;
        // The key uses build index minus one, and every Start adds 1, so each visit shows the next
        // line, back to the first after endline.
        PlayerPrefs.SetInt("lvl" + scene, PlayerPrefs.GetInt("lvl" + scene) + 1);
        if (txt != null) textlines = txt.text.Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (endline == 0) endline = textlines.Length - 1;
        curline = PlayerPrefs.GetInt("lvl" + scene) % (endline + 1);
        int value;
        // The second-to-last character is parsed as a digit, and the last two characters are
        // hidden. For example, "Hi3x" gives 3 and shows "Hi".
        int.TryParse(textlines[curline].Substring(textlines[curline].Length - 2, 1),out value);
        _text.text = textlines[curline];
        _text.text = _text.text.Substring(0, _text.text.Length - 2);
        lol = value;
    }
    void Update()
    {
        Debug.Log(lol);
    }
}
