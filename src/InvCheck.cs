/*
 * Builds a random three-digit code and opens the door when the player's buttons match it. Generate
 * picks a digit for each of the last three buttons, shows it on the matching codes button and
 * records the buttons' states in current. Regenarate then replaces each digit d of code with 7 −
 * d. Check writes one button's new state into current and opens the door once current equals code.
 */
using UnityEngine;
using UnityEngine.UI;
public class InvCheck : MonoBehaviour
{
    public string code, current;
    public Button[] codes;
    public Button[] buttons;
    GameObject door;
    public GameObject[] platforms;
    // Start is called before the first frame update
    void Start()
    {
        Generate(3, -1);
        door = GameObject.Find("door");
    }

    private void Generate(int i, int previous)
    {
        if (i != 0)
        {
            int r = Random.Range(0, 8);
            // Draws again by recursion when the digit repeats the previous one or equals that
            // button's alt. i counts down from 3, so it indexes the last i entries.
            if (r == previous || r == buttons[buttons.Length - i].GetComponent<InvButton>().alt)
                Generate(i, previous);
            else
            {
                code = code + r;
                current = current + buttons[buttons.Length - i].GetComponent<InvButton>().spr;
                // Set to r − 1 because Click adds one. For example, r = 0 gives −1, which Click
                // turns into 0.
                codes[codes.Length - i].GetComponent<InvButton>().spr = r - 1;
                codes[codes.Length - i].GetComponent<InvButton>().Click();
                i = i - 1;
                Generate(i, r);
            }
               
        }
        else
        {
            char[] a = code.ToCharArray();
            Regenarate(2, a);
        }
    }

    /// <summary>
    /// Walks indexes 2, 1 and 0, so "052" becomes "725".
    /// </summary>
    private void Regenarate(int i, char[] ch)
    {
        switch (System.Convert.ToInt32(ch[i].ToString()))
        {
            case 0:
                ch[i] = '7';
                break;
            case 1:
                ch[i] = '6';
                break;
            case 2:
                ch[i] = '5';
                break;
            case 3:
                ch[i] = '4';
                break;
            case 4:
                ch[i] = '3';
                break;
            case 5:
                ch[i] = '2';
                break;
            case 6:
                ch[i] = '1';
                break;
            case 7:
                ch[i] = '0';
                break;
        }
        i--;
        if (i != -1)
            Regenarate(i, ch);
        else
            code = new string(ch);
    }

    public void Check(int f)
    {
        char[] a = current.ToCharArray();
        // spr is between 0 and 7, a single digit, so it fits in one char.
        a[f] = System.Convert.ToChar(buttons[f].GetComponent<InvButton>().spr.ToString());
        current = new string(a);
        if (current == this.code)
        {
            door.GetComponent<Door>().Open();
            this.enabled = false;
        }
    }
}
