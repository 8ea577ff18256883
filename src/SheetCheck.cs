/*
 * Sets Used the first time this object is enabled; nothing here clears it.
 */
using UnityEngine;

public class SheetCheck : MonoBehaviour
{
    public bool Used;
    private void OnEnable()
    {
        Used = true;
    }
}
