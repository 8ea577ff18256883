/*
 * Greets the player by their operating system user name in the attached Text.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class Username : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = "Thanks for playing," + Environment.UserName + "!";
    }
}
