/*
 * Picks one correct lamp in each group of three and opens the door when exactly those lamps are
 * on. The pattern is shown in txt.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightsCheck : MonoBehaviour
{
    public Text txt;
    Door _door;
    public Lamp[] Lamps;
    public int[] Correct;
    public string s = "123 456 789";
    // Start is called before the first frame update
    void Start()
    {
        _door = FindObjectOfType<Door>();
        // Group i gets a number from 3i+1 to 3i+3; for example, ii = 2 in group 1 gives 5. That
        // digit in s becomes x.
        for (int i = 0; i < 3; i++)
        {
            int ii = Random.Range(1, 4);
            Correct[i] = ii + i*3;
            s = s.Replace(Correct[i].ToString(), "x");
        }
        // Every remaining digit becomes o, giving a pattern such as "xoo oxo oox".
        for (int i = 0; i < s.Length; i++)
        {
            string temps = s.Substring(i, 1);
            if (temps != "x" && temps != "-" && temps != " ")
            {
                s = s.Replace(temps, "o");
            }
        }
        txt.text = s;
    }

    public void Check()
    {
        for (int i = 0; i < Lamps.Length; i++)
        {
            // Lamp i belongs to group i/3 and is correct when i equals that group's number minus
            // one. A wrongly lit or unlit lamp stops the loop before the door opens.
            if (Lamps[i].on && i != Correct[i/3] - 1 || !Lamps[i].on && i == Correct[i / 3] - 1) {
                Debug.Log("uncorrect");
                break;
            }
            if (i == Lamps.Length - 1)
            {
                _door.Open();
                this.enabled = false;
            }
        }
    }
}
