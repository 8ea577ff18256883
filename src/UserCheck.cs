/*
 * Launches the file at a fixed path through the operating system when the object starts.
 */
using UnityEngine;

public class UserCheck : MonoBehaviour
{

    void Start()
    {
        System.Diagnostics.Process proc = new System.Diagnostics.Process();
        proc.StartInfo.FileName = @"C:\music.mp3";
        proc.Start();
    }
}
