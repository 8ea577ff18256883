/*
 * Drags objects with the mouse: each frame this object moves to the cursor's world position, takes
 * the hovered tagged body on a left press, carries it while the button is held and drops it on
 * release, with the triggers tracking which body is under it.
 */
using UnityEngine;

public class Moving : MonoBehaviour {

    public GameObject curObj;
    private GameObject hovered;

    // Update is called once per frame
    void Update () {
        Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector2(mouse.x, mouse.y);

        if (Input.GetMouseButtonDown(0) && hovered) {
            curObj = hovered;
        }
        if (Input.GetMouseButtonUp(0)) {
            curObj = null;
        }
        if (curObj && Input.GetMouseButton(0)) {
            curObj.transform.position = transform.position;
        }
    }

    // Body parts still loose keep their Rigidbody2D and tag; an attached part loses both.
    void OnTriggerEnter2D(Collider2D col) {
        Rigidbody2D body = col.GetComponentInParent<Rigidbody2D>();
        if (body && body.tag != "Untagged") {
            hovered = body.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D col) {
        Rigidbody2D body = col.GetComponentInParent<Rigidbody2D>();
        // Leaving a body other than the hovered one keeps the hover.
        if (body && body.gameObject == hovered) {
            hovered = null;
        }
    }
}
