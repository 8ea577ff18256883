/*
 * Opens the door while the player is inside. Any other collider entering closes it and blocks
 * reopening until something leaves the trigger.
 */
using UnityEngine;

public class PlayableCheck : MonoBehaviour
{
    public Door door;
    private bool bad;

    void OnTriggerEnter2D(Collider2D col)
    {
        if ((col.gameObject.tag == "Player")&&(!bad))
        {
            door.Open();
        }
        else
        {
            door.Close();
            bad = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        door.Close();
        bad = false;
    }
}
