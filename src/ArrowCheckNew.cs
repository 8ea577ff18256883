/*
 * Once every arrow shows inversionSprite, opens the door and turns on the collider and
 * PlatformMover of each platform. Reset puts all arrows back to normalSprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowCheckNew : MonoBehaviour {

    Door door;
    public GameObject[] arrows;
    public Sprite inversionSprite, normalSprite;
    public GameObject[] platforms;

	// Use this for initialization
	void Start () {
        door = FindObjectOfType<Door>();
	}

    public void Check()
    {
        if (Done())
        {
            door.GetComponent<Door>().SFX = true;
            door.GetComponent<Door>().Open();
            for (int i = 0; i < platforms.Length; i++)
            {
                platforms[i].GetComponent<BoxCollider2D>().enabled = true;
                platforms[i].GetComponent<PlatformMover>().enabled = true;
            }
        }
    }

    private bool Done()
    {
        // An empty arrows array counts as solved.
        for(int i = 0; i < arrows.Length; i++)
        {
            if(arrows[i].GetComponent<SpriteRenderer>().sprite != inversionSprite)
            {
                return false;
            }
        }
        return true;
    }

    public void Reset()
    {
        for (int i = 0; i < arrows.Length; i++)
        {
            arrows[i].GetComponent<SpriteRenderer>().sprite = normalSprite;
        }
    }
}
