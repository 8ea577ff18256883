/*
 * Destroys this object when the cursor moves onto it while the left mouse button is held.
 */
using UnityEngine;


public class paintGM : MonoBehaviour
{
    void OnMouseEnter()
    {
        if (Input.GetMouseButton(0)) {
        Destroy(gameObject);}
    }

}
