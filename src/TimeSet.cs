/*
 * Shows the local time as hour:minute on this object's Text and refreshes it each minute; nothing
 * is zero-padded, so 14:07 reads "14:7".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeSet : MonoBehaviour
{
    private Text txt;
    void Start()
    {
        txt = gameObject.GetComponent<Text>();

        txt.text = DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString();

        StartCoroutine(SetTime());
    }

    IEnumerator SetTime()
    {
        while (true)
        {
            // Waits until the next minute boundary: at 12:30:45 it waits 15 seconds.
            yield return new WaitForSeconds(60 - DateTime.Now.Second);

        
            txt.text = DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString();
        }
    }
}
