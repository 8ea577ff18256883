/*
 * Sets the fade image to the saved Col2 colour at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroSet : MonoBehaviour
{
    public Image fade;
    void Start()
    {
        fade.color = PlayerPrefsX.GetColor("Col2");
    }
}
