/*
 * Puts the cursor at the screen's top-left corner at start, then keeps this object under the
 * mouse's x at screen height y, 10 units from the camera.
 */
using System.Windows.Forms;
using UnityEngine;

public class Pong : MonoBehaviour
{
    void Start()
    {
        System.Windows.Forms.Cursor.Position = new System.Drawing.Point(0,0);
    }
    public float y;
    void Update()
    {
        var mpos = new Vector3(Input.mousePosition.x, y, 10);
        transform.position = Camera.main.ScreenToWorldPoint(mpos);
    }
}
