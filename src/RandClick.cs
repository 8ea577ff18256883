/*
 * A digit counter that goes up by one on each Click, from 9 back to 0, and shows the value on its
 * child Text. After each Click, the parent ReRandom checks the answer.
 */
using UnityEngine.UI;
using UnityEngine;

public class RandClick : MonoBehaviour
{
    Text txt;
    public int x;
    ReRandom main;
    // Use this for initialization
    void Start()
    {
        txt = GetComponentInChildren<Text>();
        main = GetComponentInParent<ReRandom>();
    }

    public void Click()
    {
        if (x == 9)
        {
            x = 0;
        }
        else
        {
            x++;
        }
        txt.text = x.ToString();
        main.Check();
    }
}
