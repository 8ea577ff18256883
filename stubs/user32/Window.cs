using System;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine
{
    // Reads back the game window kept by the user32 stand-in (stubs/user32/user32.c, loaded by
    // Mono as libuser32.so for "user32.dll"), so tests and the host can see what the game's own
    // FindWindow/SetWindowText/SetWindowPos calls did.
    public static class GameWindow
    {
        [StructLayout(LayoutKind.Sequential)]
        struct RECT { public int Left, Top, Right, Bottom; }

        [DllImport("user32.dll")] static extern IntPtr GetActiveWindow();
        [DllImport("user32.dll")] static extern int GetWindowTextLength(IntPtr hwnd);
        // The stand-in's text is UTF-8 bytes, so read raw bytes and decode them here.
        [DllImport("user32.dll")] static extern int GetWindowText(IntPtr hwnd, byte[] text, int maxCount);
        [DllImport("user32.dll")] static extern bool GetWindowRect(IntPtr hwnd, out RECT rect);
        [DllImport("user32.dll")] static extern void User32StandInReset();

        public static string Title
        {
            get
            {
                IntPtr hwnd = GetActiveWindow();
                var buffer = new byte[GetWindowTextLength(hwnd) + 1];
                int n = GetWindowText(hwnd, buffer, buffer.Length);
                return Encoding.UTF8.GetString(buffer, 0, n);
            }
        }

        public static int X { get { return Rect().Left; } }
        public static int Y { get { return Rect().Top; } }
        public static int Width { get { RECT r = Rect(); return r.Right - r.Left; } }
        public static int Height { get { RECT r = Rect(); return r.Bottom - r.Top; } }

        // Back to the start: title "I hate this game", at (0, 0), 1280 x 720.
        public static void Reset() { User32StandInReset(); }

        static RECT Rect()
        {
            RECT r;
            GetWindowRect(GetActiveWindow(), out r);
            return r;
        }
    }
}
