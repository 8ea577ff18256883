/*
 * Opens the door and disables itself when every lamp in Lamps is on. The loop stops at the first
 * lamp that is off.
 */
using UnityEngine;

public class TripleCheck : MonoBehaviour
{
    public TripleLamp[] Lamps;
    public Door door;
    public void Check()
    {
        for (int i = 0; i < Lamps.Length; i++)
        {
            if (Lamps[i].On == false)
                break;
            if (i == Lamps.Length - 1)
            {
                door.Open();
                this.enabled = false;
            }
        }
    }
}
