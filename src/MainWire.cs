/*
 * Checks the wire board and opens the door when every wire is powered and the last one is in
 * variant 1.
 */
using UnityEngine;

public class MainWire : MonoBehaviour
{
    public Wire[] Kids;
    public Door _Door;
    void Start()
    {

    }
    void Update()
    {

    }
    public void Check()
    {
        bool s = true;
        for (int i = 0; i < Kids.Length; i++)
        {
            // Wires update in array order and each one reads its Prev, so Kids must run from the
            // source outward.
            Kids[i].ReConnect();
            if (!Kids[i].Connected)
                s = false;
            if (i == Kids.Length - 1 && Kids[i].Cur != 1)
                s = false;
        }
        if (s)
        {
            _Door.Open();
            enabled = false;
        }
    }
}
