/*
 * Adds this object and its outline to the NewSelection on main whenever a non-Player collider
 * enters its trigger, which shows the outline.
 */
using UnityEngine;

public class SelectDelete : MonoBehaviour
{
    public GameObject outline;
    public GameObject main;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag != "Player")
        {
            main.gameObject.GetComponent<NewSelection>().Add(gameObject, outline);
        }
    }
}
