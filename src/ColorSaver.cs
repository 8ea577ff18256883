using UnityEngine;

public class ColorSaver : MonoBehaviour {
    public Material shdr;
	// Use this for initialization
	void Start () {
        shdr.SetColor("_NewColor", PlayerPrefsX.GetColor("Col1"));
        shdr.SetColor("_NewColor2", PlayerPrefsX.GetColor("Col2"));
        if (shdr.GetColor("_NewColor") == shdr.GetColor("_NewColor2"))
        {
            shdr.SetColor("_NewColor", Color.white);
            shdr.SetColor("_NewColor2", Color.black);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
