/*
 * A hazard trigger that moves any entering object tagged Player back to the fixed point (-9,
 * -2.7). The exit and stay handlers test the tag but do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MazeKill : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player") {
            col.transform.position = new Vector2(-9f, -2.7f);
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player") {
            
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            
        }
    }
}
