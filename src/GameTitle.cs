/*
 * Renames the game window through user32. It finds the window by the title stored in Prev, sets
 * the new title and stores it. Each change works only while Prev still matches the real title.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

public class GameTitle : MonoBehaviour {
    [DllImport("user32.dll")]
    public static extern bool SetWindowText(IntPtr hwnd, string lpString);

    [DllImport("user32.dll")]
    public static extern IntPtr FindWindow(string className, string windowName);

    public NumsCheck Main;
    public string Prev;

    // Use this for initialization
    void Start() {
        Prev = "I hate this game";
        ChangeTitle(Main.Correct);
    }

    public void Back() {
        ChangeTitle("I hate this game");
    }

    public void ChangeTitle(string newTitle) {
        IntPtr result = FindWindow(null, Prev);
        SetWindowText(result, newTitle);
        Prev = newTitle;
    }
}
