/*
 * Destroys any colliding object whose tag equals _tag.
 */
using UnityEngine;

public class DestroyOther : MonoBehaviour
{
    public string _tag;
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == _tag)
            Destroy(col.gameObject);
    }
}
