/*
 * Keeps the door closed until the clipboard text, lowercased and with spaces removed, equals a
 * fixed phrase. The clipboard is polled every frame until the door opens.
 */
using System.Windows.Forms;
using UnityEngine;
using UnityEngine.UI;
public class BufferCheck : MonoBehaviour
{
    private Door door;
    void Start()
    {
        door = FindObjectOfType<Door>();
        door.Close();
    }
    void Update()
    {
        string str = Clipboard.GetText().ToLower();
        str = str.Replace(" ", string.Empty);
        if (str == "ihatethisgame")
        {
            door.Open();
            enabled = false;
        }
    }
}
