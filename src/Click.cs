/*
 * Counts left clicks, opens the door at 100, taunts at odd counts from 101 to 109 and closes the
 * door for good at 110.
 */
using UnityEngine;
using UnityEngine.UI;
public class Click : MonoBehaviour
{
    public int clicknum;
    public Text _text;
    private GameObject door;
    void Start()
    {
        door = GameObject.Find("door");
        // SFX is off for this first close and is turned on just before the door opens at 100.
        door.GetComponent<Door>().SFX = false;
        door.GetComponent<Door>().Close();
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            clicknum++;
            _text.text = clicknum.ToString() + "/100";
            if (clicknum == 100)
            {
                door.GetComponent<Door>().SFX = true;
                door.GetComponent<Door>().Open();
            }
            // Even counts past 100 keep the n/100 text set above, so 102 shows 102/100.
            switch (clicknum)
            {
                case 101:
                    _text.text = "enough!";
                    break;
                case 103:
                    _text.text = "really!";
                    break;
                case 105:
                    _text.text = "oh, dude...";
                    break;
                case 107:
                    _text.text = "JUST GO TO THE NEXT LEVEL";
                    break;
                case 109:
                    _text.text = "F**K, WHY?";
                    break;
            }
        }
        // Disabling stops Update, so the closed door and the final text stay.
        if (clicknum >= 110)
        {
            door.GetComponent<Door>().Close();
            _text.text = "loL, ur choice";
            enabled = false;
        }
    }
}
