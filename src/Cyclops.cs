/*
 * Mirrors the player's horizontal scale each frame so this object faces the other way, and
 * triggers the cyclops achievement on trigger entry unless D has been pressed.
 */
using UnityEngine;

public class Cyclops : MonoBehaviour {

    public GameObject player;
    float x;
    public bool ach = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        x = player.GetComponent<Transform>().transform.localScale.x;
        gameObject.GetComponent<Transform>().transform.localScale = new Vector3(-x, 1, 1);

        if (Input.GetKeyDown("d"))
            ach = false;

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (ach)
            SteamAchievemnt.TriggerAchievement("ACH_CYCLOPS");
    }
}
