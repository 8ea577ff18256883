/*
 * Colours Txt with the saved Col1 at start, dropping its material, and lets Color1 and Color2
 * switch between the two saved colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextInvert : MonoBehaviour {

    public Color Col1, Col2;
    public Text Txt;

    // Use this for initialization
    void Start () {
        Col1 = PlayerPrefsX.GetColor("Col1");
        Col2 = PlayerPrefsX.GetColor("Col2");

        Txt.material = null;
        Txt.color = Col1;
    }
	
	public void Color1() {
        Txt.color = Col1;
    }

    public void Color2() {
        Txt.color = Col2;
    }
}
