/*
 * A file puzzle that shows the player a path inside the game's data folder. It opens the door once
 * a file exists at that path.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TxtCheck : MonoBehaviour
{
    public GameObject img;
    public Door door;
    string path;
    string username;
    void Start()
    {
        username = Environment.UserName;
        path = Application.dataPath;
        path += "/Ihatethisgame.txt";
        img.GetComponent<Text>().text = path;
        // A file left over from a previous run is deleted, so it must be created again during this
        // level.
        if (System.IO.File.Exists(path))
        {
            System.IO.File.Delete(path);
        }
        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
            img.GetComponent<Text>().font = (Font)Resources.Load("Fonts/" + PlayerPrefs.GetString("Language"));
    }
    void Update()
    {
        // Polled every frame. The component disables itself afterwards, so the door opens once.
        if (System.IO.File.Exists(path))
        {
            door.SFX = true;
            door.Open();
            img.GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("lvl_file");
            enabled = false;
        }
    }
}
