/*
 * Hover highlight for a clickable sprite. Imgs[1] shows while the mouse is over it, and Imgs[0]
 * shows otherwise and while the button is held.
 */
using UnityEngine;

public class ChangeOnEnter : MonoBehaviour
{
    public Sprite[] Imgs;
    public SpriteRenderer Rendr;
    bool on;
    void Start()
    {
        Rendr.sprite = Imgs[0];
    }
    void OnMouseEnter()
    {
        Rendr.sprite = Imgs[1];
    }
    void OnMouseExit()
    {
        Rendr.sprite = Imgs[0];
    }
    void OnMouseDown()
    {
        Rendr.sprite = Imgs[0];
    }
    void OnMouseUp()
    {
        Rendr.sprite = Imgs[1];
    }
}
