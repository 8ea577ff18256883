/*
 * Turns this object toward the mouse while the left button is held over it, and writes pos to txt
 * every frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class RotateWithMouse : MonoBehaviour
{
    public Transform target;
    private Vector3 object_pos;
    private Vector3 mouse_pos;
    private float angle;
    private bool trigger;
    public Text txt;
    float pos;
    void OnMouseOver()
    {
        // trigger changes only while the pointer is over the collider, so dragging off with the
        // button held keeps the rotation following the mouse.
        if (Input.GetMouseButton(0))
        {
            trigger = true;
        }
        else
        {
            trigger = false;
        }
        if (Input.GetMouseButtonUp(0))
        {
            trigger = false;
        }
    }
    void Update()
    {
        if (trigger)
        {
            mouse_pos = Input.mousePosition;
            mouse_pos.z = -20;
            object_pos = Camera.main.WorldToScreenPoint(target.position);
            mouse_pos.x = mouse_pos.x - object_pos.x;
            mouse_pos.y = mouse_pos.y - object_pos.y;
            // Angle of the pointer as seen from the target on screen, in degrees from -180 to 180;
            // a pointer straight above gives 90.
            angle = Mathf.Atan2(mouse_pos.y, mouse_pos.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0, 0, angle);
        }
        if (pos > angle)
        {
            pos = Mathf.Abs(angle) - pos;
        }

        txt.text = pos.ToString();
    }
}
