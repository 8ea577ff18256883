/*
 * At start, tints the target material with the color saved in player prefs under Col1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParticlesMaterial : MonoBehaviour
{
    public Material target;

    void Start()
    {
        target.SetColor("_Color", PlayerPrefsX.GetColor("Col1"));
    }
}
