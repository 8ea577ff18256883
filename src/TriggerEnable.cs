/*
 * Activates Object when a Player-tagged collider enters this trigger.
 */
using System;
using UnityEngine;

public class TriggerEnable : MonoBehaviour
{
    public GameObject Object;

    void OnTriggerEnter2D (Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            Object.SetActive(true);
        }
    }
}
