/*
 * Entrance and exit triggers that count a pass. The entrance marks itself entered while it shows
 * normalSprite. On any collider entry, the exit then inverts a marked entrance's sprite and calls
 * Check, which prevents a recount; if its entrance was not entered, it calls Reset instead.
 */
using UnityEngine;

public class ArrowsNew : MonoBehaviour
{
    public bool enter;
    [HideInInspector]
    public bool entered;
    public Sprite inversionSprite;
    public Sprite normalSprite;
    public GameObject entrance;
    public ArrowCheckNew checker;
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (enter && gameObject.GetComponent<SpriteRenderer>().sprite == normalSprite)
        {
            entered = true;
        }
        if (!enter && entrance.GetComponent<ArrowsNew>().entered)
        {
            entrance.GetComponent<SpriteRenderer>().sprite = inversionSprite;
            entrance.GetComponent<ArrowsNew>().entered = false;
            checker.Check();
        }
        else if (!enter && entrance != null && !(entrance.GetComponent<ArrowsNew>().entered))
        {
            checker.Reset();
        }
    }
}
