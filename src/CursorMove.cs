/*
 * Moves this object along the screen row y, following the mouse's x clamped between Min and Max.
 * On the first run, remembered by the Curs pref, it moves the OS cursor off to the left through
 * Windows Forms.
 */
using UnityEngine;
using System.Windows.Forms;
using System.Drawing;

public class CursorMove : MonoBehaviour {

    public float y;
    public float x;
    public float Min;
    public float Max;

    void Start()
    {
        if (!PlayerPrefsX.GetBool("Curs"))
        {
            System.Windows.Forms.Cursor.Position = new System.Drawing.Point(
              -100,
              0);
            PlayerPrefsX.SetBool("Curs", true);
        }
}

    void Update()
    {

        x = Mathf.Clamp(Input.mousePosition.x, Min, Max);
        Vector3 mousePosition = new Vector3(x, y, 10);
        transform.position = Camera.main.ScreenToWorldPoint(mousePosition);
        
    }

}
