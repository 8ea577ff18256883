/*
 * Shows a hint only when offline: Check requests a web page, and if the request fails it activates
 * this object with the localized text for key. Click then replaces that text with code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowCodeButton : MonoBehaviour
{
    public Text text;
    public string key;
    public string code;

    IEnumerator checkInternetConnection(Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            action(false);
        }
        else
        {
            // On success the object is hidden before the callback runs, and the callback does
            // nothing for true.
            gameObject.SetActive(false);
            action(true);
        }
    }

    public void Check ()
    {
        StartCoroutine(checkInternetConnection((isConnected) => {
            if (!isConnected)
            {
                gameObject.SetActive(true);
                text.text = LocalizationManager.instance.GetLocalizedValue(key);
                // Swaps in a font from Resources named after the saved "Language" value, and keeps
                // the current font when none exists.
                if ((Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
                {
                    text.font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
                }
            }
        }));
    }

    public void Click ()
    {
        text.text = code;
    }
}
