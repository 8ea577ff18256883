/*
 * Toggles a clickable block between pressed and released, showing Imgs[1] or Imgs[0], and reports
 * its ID to the parent DirCheck: a press appends it and a second click removes it. DirCheck calls
 * Deactive on every block after a wrong entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class DirObj : MonoBehaviour {

    public Sprite[] Imgs;
    public bool Pressed;
    public int ID;
    private SpriteRenderer Sprt;
    DirCheck Main;

	// Use this for initialization
	void Start () {
        Main = GetComponentInParent<DirCheck>();
        Sprt = GetComponent<SpriteRenderer>();
	}

    void OnMouseDown()
    {
        if (!Pressed)
        {
            Pressed = true;
            Sprt.sprite = Imgs[1];
            Main.Append(ID);
        }
        else
        {
            Main.Remove(ID);
            Deactive();
        }
    }
    public void Deactive()
    {
        Pressed = false;
        Sprt.sprite = Imgs[0];
    }
    void OnMouseEnter()
    {
    }

    void OnMouseExit()
    {

    }
}
