/*
 * Destroys Object when this renderer goes out of view, but only if it has been visible before.
 */
using UnityEngine;

public class InvisibleDestroy : MonoBehaviour {

    public GameObject Object;
    bool Seen;

    private void OnBecameVisible() {
        Seen = true;
    }

    private void OnBecameInvisible() {
        if (Seen) Destroy(Object);
    }
}
