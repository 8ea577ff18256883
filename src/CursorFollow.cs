/*
 * Hides the system cursor while enabled and moves this object to the mouse's world position each
 * frame, showing the cursor again when disabled.
 */
using UnityEngine;


public class CursorFollow : MonoBehaviour
{
    private void Awake()
    {
       Cursor.visible = false; 
    }
    // Update is called once per frame


	void Update () {

        Vector3 mousePosition = Input.mousePosition;
        mousePosition.z = 10;
        transform.position = Camera.main.ScreenToWorldPoint(mousePosition);

	}

    void OnDisable()
    {
        Cursor.visible = true;
    }

    void OnEnable()
    {
        Cursor.visible = false;
    }



}
