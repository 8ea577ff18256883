/*
 * Shows the planet name labels while the player is inside this trigger and hides them when the
 * player leaves, through the Planets component on the GameController-tagged object.
 */
using UnityEngine;

public class TelescopeControl : MonoBehaviour
{
    private Planets controller;
    void Start()
    {
        controller = GameObject.FindGameObjectWithTag("GameController").GetComponent<Planets>();
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if(c.tag=="Player")
            controller.SetPlanetsNamesVisible(true);
    }
    void OnTriggerExit2D(Collider2D c)
    {
        if (c.tag == "Player")
            controller.SetPlanetsNamesVisible(false);
    }
}
