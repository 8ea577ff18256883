/*
 * A press button for ReRandom. While pressed it shows Imgs[1] and triggers Generate; on release it
 * returns to Imgs[0].
 */
using UnityEngine;

public class RandButton : MonoBehaviour {
    public ReRandom Main;
    public Sprite[] Imgs;
    SpriteRenderer Rndr;
    // Use this for initialization
    void Start () {
        Rndr = GetComponent<SpriteRenderer>();
        Rndr.sprite = Imgs[0];
    }
	
    void OnMouseDown()
    {
        Rndr.sprite = Imgs[1];
        Main.Generate();
    }

    public void OnMouseUp()
    {
        Rndr.sprite = Imgs[0];
    }
}
