/*
 * Shows three localized tutorial texts. The first appears at start, the second once both D and
 * Space have been pressed in any order, and the third five seconds after the second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    bool D;
    bool Space;
    bool used;
    public UnityEngine.UI.Text _text;
    void Start()
    {
        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
            _text.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
        _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_tutorial1");
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D)) D = true;
        if (Input.GetKeyDown(KeyCode.Space)) Space = true;
        if (D && Space && !used)
        {
            _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_tutorial2");
            // Keeps later presses from showing the second text again or starting the coroutine
            // twice.
            used = true;
            StartCoroutine(Change());
        }
    }
    IEnumerator Change()
    {
        yield return new WaitForSeconds(5);
        _text.text = LocalizationManager.instance.GetLocalizedValue("lvl_tutorial3");
    }
}
