/*
 * A clickable two-state arrow. Each click flips Up and shows the new state, then asks the
 * ArrowBoolCheck on its parent to compare every arrow with the target pattern.
 */
using UnityEngine;

public class ArrowBool : MonoBehaviour
{
    public bool Up;
    public bool SpriteChange;
    public bool Activate;

    public GameObject[] Objs;
    public Sprite[] Imgs;
    private ArrowBoolCheck Checker;
    public SpriteRenderer Renderer;
    private void Start()
    {
        // The checker must sit on the direct parent, because OnMouseDown calls it after every
        // toggle.
        Checker = transform.parent.gameObject.GetComponent<ArrowBoolCheck>();
        if (SpriteChange)
        {
            if(Renderer == null)
            {
                Renderer = GetComponent<SpriteRenderer>();
            }
            if (Up)
            {
                Renderer.sprite = Imgs[1];
            }
            else
            {
                Renderer.sprite = Imgs[0];
            }
        }
        if (Objs.Length != 0)
        {
            //0 - NOT
            //1 - UP
            if (Up)
            {
                Objs[1].SetActive(true);
                Objs[0].SetActive(false);
            }
            else
            {
                Objs[0].SetActive(true);
                Objs[1].SetActive(false);
            }
        }
    }
    void OnMouseDown()
    {
        if (Up)
        {
            Up = false;
            // Each click updates only one visual. A sprite swap wins over Activate, and the scale
            // flip is the fallback: x scale -1 means down and 1 means up.
            if (SpriteChange)
            {
                Renderer.sprite = Imgs[0];
            }
            else if(Activate)
            {
                Objs[0].SetActive(true);
                Objs[1].SetActive(false);
            }
            else
            {
                transform.localScale = new Vector2(-1, 1);
            }
        }
        else
        {
            Up = true;
            if (SpriteChange)
            {
                Renderer.sprite = Imgs[1];
            }
            else if (Activate)
            {
                Objs[1].SetActive(true);
                Objs[0].SetActive(false);
            }
            else
            {
                transform.localScale = new Vector2(1, 1);
            }
        }
        Checker.Check();
    }
}
