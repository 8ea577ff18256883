/*
 * Forwards clicks on a wire's sub-part to the Wire two levels up.
 */
using UnityEngine;

public class SubWire : MonoBehaviour
{
    Wire Main;
    void Start()
    {
        Main = transform.parent.parent.gameObject.GetComponent<Wire>();
    }
    void OnMouseDown()
    {
        Main.OnMouseDown();
    }
}
