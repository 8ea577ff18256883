/*
 * Lets the object be dragged with the left mouse button. The grab offset d keeps the clicked point
 * under the cursor, and z stays unchanged.
 */
using UnityEngine;

public class WindowMove : MonoBehaviour
{
    private bool onMD;
    private Vector2 d;

    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            onMD = false;
        }

        if (onMD)
        {
            Vector2 posWM = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - d;
            transform.position = new Vector3(posWM.x, posWM.y, transform.position.z);
        }
    }

    private void OnMouseDown()
    {
        onMD = true;
        d = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - (Vector2)transform.position;
    }
}
