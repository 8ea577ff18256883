/*
 * Delete resets saved progress: listed bool keys become false and listed int keys 0. Fixed keys
 * then get set values, and the Preload scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Reset : MonoBehaviour
{
    public string[] bool_keys;
    public string[] int_keys;
    public void Delete()
    {
        for (int i = 0; i < bool_keys.Length; i++)
        {
            PlayerPrefsX.SetBool(bool_keys[i], false);
        }
        for (int i = 0; i < int_keys.Length; i++)
        {
            PlayerPrefs.SetInt(int_keys[i], 0);
        }

        PlayerPrefsX.SetBool("ResUse", false);
        PlayerPrefs.SetString("secret", "0000000000");
        // This runs after the int loop, so "lvl" ends at 1 even when it is listed in int_keys.
        PlayerPrefs.SetInt("lvl", 1);

        SceneManager.LoadScene("Preload");

    }

    void Start()
    {
        Debug.Log(Environment.UserName);
    }
}
