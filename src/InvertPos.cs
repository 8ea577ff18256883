/*
 * Moves any player entering the trigger to the set x coordinate while keeping its height.
 */
using UnityEngine;

public class InvertPos : MonoBehaviour
{
    public int x;

    void Start()
    {
	
    }


    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            col.transform.position = new Vector2(x, col.transform.position.y);
        }

    }
}
