/*
 * Shows a byte counter that starts at a random value from min up to, but not including, max and
 * steps by one each frame, wrapping from max back to min.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunningNums : MonoBehaviour
{
    public byte min;
    public byte max;
    byte cur;
    Text txt;

    void Start()
    {
        txt = GetComponent<Text>();
        cur = (byte) Random.Range(min, max);
    }

    void LateUpdate()
    {
        txt.text = cur.ToString();
        if (cur == max)
        {
            cur = min;
        }
        else
        {
            cur++;
        }
    }
}
