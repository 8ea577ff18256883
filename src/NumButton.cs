/*
 * One digit of a code lock. Each click raises i by one up to the NumsCheck's MaxIndex, wrapping to
 * MinIndex (with 0..9, 9 becomes 0). It then shows the digit and asks the parent to check the
 * whole code.
 */
using UnityEngine.UI;
using UnityEngine;

public class NumButton : MonoBehaviour {
    NumsCheck main;
    Text txt;
    int NumIndex;
    public int i;
    int Min;
    int Max;

    // Use this for initialization
    void Start()
    {
        txt = GetComponentInChildren<Text>();
        main = GetComponentInParent<NumsCheck>();
        Min = main.MinIndex;
        Max = main.MaxIndex;
        i = Min;
        txt.text = i.ToString();
        // NumIndex is parsed from the object's name and stays 0 if the name is not a number.
        int.TryParse(this.name, out NumIndex);
    }

    public void OnMouseDown()
    {
        if (i < Max)
        {
            i++;
        }
        else
        {
            i = Min;
        }
        txt.text = i.ToString();
        main.Check();
    }
}
