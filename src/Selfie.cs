/*
 * Opens door the first time the Print Screen key is released and flashes Fade for one second on
 * each press; Fading blocks new flashes until the current one ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Selfie : MonoBehaviour
{
    public Door door;
    public GameObject Fade;

    bool Used;
    bool Fading;

    void Update()
    {
    }

    void OnGUI()
    {
        if (Event.current.type == EventType.KeyUp && Event.current.keyCode == KeyCode.Print && !Fading)
        {
            StartCoroutine(FX());
        }
     
    }

    IEnumerator FX ()
    {
        Fading = true;
        if (!Used)
        {
            Used = true;
            door.Open();
        }
        Fade.SetActive(true);
        yield return new WaitForSeconds(1f);
        Fade.SetActive(false);
        Fading = false;

    }
}
