/*
 * Starts the boss's Attack coroutine, running on the boss, every time the Player enters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TriggeredHelper : MonoBehaviour
{
    public Muscular boss;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            boss.StartCoroutine(boss.Attack());
        }
    }
}
