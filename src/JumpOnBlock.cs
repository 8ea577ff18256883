/*
 * Logs a debug line when it is given a collider tagged Player whose current sprite has the one
 * name it checks.
 */
using UnityEngine;

public class JumpOnBlock : MonoBehaviour
{
    private void OnTriggernEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            if(col.GetComponent<SpriteRenderer>().sprite.name == "player_sprites_11")
            {
                Debug.Log("dddd");
            }
        }
    }
}
