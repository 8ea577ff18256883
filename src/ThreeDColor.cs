/*
 * On Awake, writes the saved colours into every material in mats and into another. The keys cross:
 * _NewColor takes Col2, while _NewColor2 takes Col1.
 */
using UnityEngine;

public class ThreeDColor : MonoBehaviour {

    public Material[] mats;
    public Material another;
	// Use this for initialization
	void Awake () {

        for (int i = 0; i < mats.Length; i++)
        {
            mats[i].SetColor("_NewColor",PlayerPrefsX.GetColor("Col2"));
            mats[i].SetColor("_NewColor2", PlayerPrefsX.GetColor("Col1"));
        }
        another.SetColor("_NewColor2", PlayerPrefsX.GetColor("Col1"));
    }
}
