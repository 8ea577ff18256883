using System;
using System.Runtime.InteropServices;
using UnityEngine;
public class WindowJump : MonoBehaviour
{
    public int x;
    [DllImport("user32.dll")]
    static extern bool SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);
    [DllImport("user32.dll")]
    public static extern IntPtr FindWindow(string className, string windowName);

    public static void SetPosition(int x, int y, int resX = 0, int resY = 0)
    {
        // With no size given, resX*resY is 0, so flag 1 (SWP_NOSIZE) keeps the current window
        // size.
        SetWindowPos(FindWindow(null, "I hate this game"), 0, x, y, resX, resY, resX * resY == 0 ? 1 : 0);
    }
    private void Awake()
    {
        StartCoroutine(moving());
    }
    System.Collections.IEnumerator moving()
    {
        yield return new WaitForSeconds(0.3f);
        x += 10;
        SetPosition(UnityEngine.Random.RandomRange(-100, 100), UnityEngine.Random.RandomRange(-100, 100));
        // Calling Awake again starts a new move coroutine.
        Awake();
    }
}
