/*
 * Untags this object and disables the component when it hits a barrier or, low enough, the
 * ceiling.
 */
using UnityEngine;

public class Roof : MonoBehaviour
{

    void OnCollisionEnter2D(Collision2D col)
    {
        // && binds tighter than ||, so barrier matches at any height while celling matches only
        // below y = -3.
        if (col.gameObject.name == "barrier" || col.gameObject.name == "celling" && this.transform.position.y < -3)
        {
            this.tag = ("Untagged");
            this.enabled = false;
        }
    }

}
