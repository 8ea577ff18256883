/*
 * Cycles an image through the emoji sprites: a left click steps forward and a right click steps
 * back, wrapping at both ends. Key holds the current index.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmojiClick : MonoBehaviour
{
    public Sprite[] emojis;

    public int key;

    public void Click()
    {
        key++;
        if (key == emojis.Length)
            key = 0;
        gameObject.GetComponent<Image>().sprite = emojis[key];
    }

    public void RigthClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            key--;
            if (key == -1)
                key = emojis.Length - 1;
            gameObject.GetComponent<Image>().sprite = emojis[key];
        }
    }
}
