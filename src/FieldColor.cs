/*
 * On Start, reads the saved Col1 and Col2 and gives the input field's caret and selection the Col1
 * colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class FieldColor : MonoBehaviour {

    public Color Col1;
    public Color Col2;
    public InputField Field;
	// Use this for initialization
	void Start () {

        Col1 = PlayerPrefsX.GetColor("Col1");
        Col2 = PlayerPrefsX.GetColor("Col2");

        Field.caretColor = Col1;
        Field.selectionColor = Col1;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
