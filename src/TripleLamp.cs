/*
 * Each Turn toggles On, showing Imgs[0] when off and Imgs[1] when on. Start shows the off sprite
 * without changing On.
 */
using UnityEngine;

public class TripleLamp : MonoBehaviour
{
    public bool On;
    public Sprite[] Imgs;
    private SpriteRenderer Sprt;
    // Start is called before the first frame update
    void Start()
    {
        Sprt = GetComponent<SpriteRenderer>();
        Sprt.sprite = Imgs[0];
    }

    public void Turn()
    {
      if (On == true)
        {
            On = false;
            Sprt.sprite = Imgs[0];
        }
      else
        {
            On = true;
            Sprt.sprite = Imgs[1];
        }
    }
}
