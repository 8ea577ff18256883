/*
 * Resets this object's local rotation to zero on every frame the mouse is over its collider.
 */
using UnityEngine;

public class ScrollRot : MonoBehaviour
{
    public int Sensitivity;
    public float size;
    void OnMouseOver()
    {
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }
    void OnMouseExit()
    {
        
    }
}
