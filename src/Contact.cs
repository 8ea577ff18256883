/*
 * Acts as a wire piece's sensor. Touching a Stuff-tagged body updates the Contacted flag on the
 * Wire two levels up and re-runs the board check, and clicks are passed to that Wire.
 */
using UnityEngine;

public class Contact : MonoBehaviour
{
    Wire Main;
    MainWire Checker;
    void Start()
    {
        Main = transform.parent.parent.gameObject.GetComponent<Wire>();
        Checker = FindObjectOfType<MainWire>();
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Stuff")
        {
            Main.Contacted = true;
            Checker.Check();
        }
    }
    private void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "Stuff")
        {
            Main.Contacted = false;
            Checker.Check();
        }
    }
    void OnMouseDown()
    {
        Main.OnMouseDown();
    }
}
