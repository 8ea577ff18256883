/*
 * Each click turns the arrow a quarter turn, cycles pos through 1 to 4 and back to 1, and asks the
 * parent's ArrowsCheck to check.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public int pos = 1;

    private void OnMouseDown()
    {
        transform.Rotate(0, 0, 90);
        if (pos == 4)
        {
            pos = 1;
        }
        else pos++;


        transform.parent.gameObject.GetComponent<ArrowsCheck>().Check();
    }
}
