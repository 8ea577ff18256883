/*
 * Opens the scene's door once three conditions hold at the same moment: both objects in bttns show
 * sprts[0], the A key is held, and HoldCurcor has been passed true. Update and HoldCurcor set the
 * three flags in buttons, and each calls Check. Check opens the door and removes this component
 * once every flag is true.
 */
using UnityEngine;
using UnityEngine.UI;
public class Hold : MonoBehaviour
{

    /// <summary>
    /// Needs at least three entries: index 0 is the two-sprite match, 1 is the A key and 2 is the
    /// cursor flag. BoolCheck requires every entry to be true.
    /// </summary>
    public bool[] buttons;
    public GameObject[] bttns;
    public Text txt;
    public Image img;
    public Sprite[] sprts;
    Color col1, col2;
    Door door;
    // Start is called before the first frame update

    private void Start()
    {
        door = FindObjectOfType<Door>();
        col1 = PlayerPrefsX.GetColor("Col1");
        col2 = PlayerPrefsX.GetColor("Col2");
        txt.color = col1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            buttons[1] = true;
            txt.color = col2;
            img.sprite = sprts[2];
            Check();
        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            buttons[1] = false;
            txt.color = col1;
            img.sprite = sprts[1];
        }
        // This is re-evaluated every frame, so flag 0 drops back to false as soon as either sprite
        // changes.
        if (bttns[0].gameObject.GetComponent<SpriteRenderer>().sprite == sprts[0] && bttns[1].gameObject.GetComponent<SpriteRenderer>().sprite == sprts[0])
        {
            buttons[0] = true;
            Check();
        }
        else
        {
            buttons[0] = false;
        }
    }

    public void HoldCurcor(bool cursor)
    {
        buttons[2] = cursor;
        if (cursor)
        {
            Check();
        }
    }

    private void Check()
    {
        if (BoolCheck())
        {
            door.GetComponent<Door>().SFX = true;
            door.GetComponent<Door>().Open();
            txt.color = col1;
            img.sprite = sprts[1];
            // Removing the component stops Update and Check, so the door is opened at most once
            // from here.
            Destroy(GetComponent<Hold>());
        }
    }

    private bool BoolCheck()
    {
        for(int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i] == false) return false;
        }
        return true;
    }
}
