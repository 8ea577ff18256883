/*
 * Carries a Player-tagged body along with this object while they touch, by making it a child of
 * this object's transform.
 */
using UnityEngine;

public class Attach : MonoBehaviour {

    void OnCollisionStay2D(Collision2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            // The player's world rotation is zeroed on every contact frame, so it stays upright
            // while riding.
            other.transform.eulerAngles = new Vector3(0,0,0);
            other.transform.parent = this.transform;
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.transform.parent = null;
        }
    }
}
