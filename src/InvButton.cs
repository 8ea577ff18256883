/*
 * Cycles a button through eight states, each with one of three sprites, a mirrored or unmirrored
 * scale and a paired alt value. Click advances spr by one, wrapping from 7 to 0, and then applies
 * the state it lands on.
 */
using UnityEngine;
using UnityEngine.UI;
public class InvButton : MonoBehaviour
{
    /// <summary>
    /// spr is the current state, from 0 to 7, and alt is the value paired with it. For example,
    /// state 0 has alt 7 and state 3 has alt 3.
    /// </summary>
    public int spr, alt;
    public Sprite[] sprites;
    public bool clickable;
    void Awake()
    {
        // Click adds one, so a clickable button can start on any state from 0 to 7 (a draw of 7
        // wraps to 0). A non-clickable button starts one past its inspector spr.
        if (clickable)
        {
            spr = Random.Range(0, 8);
            Click();
        }
        else
            Click();
    }

    public void Click()
    {
        spr += 1;
        if (spr == 8)
            spr = 0;
        switch (spr)
        {
            case 0:
                gameObject.GetComponent<Image>().sprite = sprites[2];
                alt = 7;
                Rotate(1.25f, 1.25f);
                break;
            case 1:
                gameObject.GetComponent<Image>().sprite = sprites[0];
                alt = 6;
                Rotate(-1.25f, -1.25f);
                break;
            case 2:
                gameObject.GetComponent<Image>().sprite = sprites[1];
                alt = 5;
                Rotate(1.25f, 1.25f);
                break;
            case 3:
                gameObject.GetComponent<Image>().sprite = sprites[0];
                alt = 3;
                Rotate(1.25f, -1.25f);
                break;
            case 4:
                gameObject.GetComponent<Image>().sprite = sprites[0];
                alt = 4;
                Rotate(1.25f, 1.25f);
                break;
            case 5:
                gameObject.GetComponent<Image>().sprite = sprites[1];
                alt = 2;
                Rotate(-1.25f, -1.25f);
                break;
            case 6:
                gameObject.GetComponent<Image>().sprite = sprites[0];
                alt = 1;
                Rotate(-1.25f, 1.25f);
                break;
            case 7:
                gameObject.GetComponent<Image>().sprite = sprites[2];
                alt = 0;
                Rotate(1.25f, -1.25f);
                break;
        }
    }

    /// <summary>
    /// A negative factor mirrors the image on that axis, and every state uses a size of 1.25.
    /// </summary>
    private void Rotate(float x, float y)
    {
        gameObject.GetComponent<Transform>().localScale = new Vector3(x, y, 1);
    }
}
