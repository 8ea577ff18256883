using UnityEngine;

public class Slide : MonoBehaviour {

    public float minY;
    public float maxY;

    // The player drags the platform up and down between minY and maxY.
    void OnMouseDrag () {
        float y = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
        transform.position = new Vector2(transform.position.x, Mathf.Clamp(y, minY, maxY));
    }
}
