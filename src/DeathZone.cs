/*
 * A trigger that adds one to the saved "deaths" count when the player enters it. It then either
 * moves the player back to where they stood at Start, or reloads the first loaded scene by name.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class DeathZone : MonoBehaviour
{
    public bool ChangePos;
    /// <summary>
    /// pos is only captured when ChangePos is true.
    /// </summary>
    Vector2 pos;
    public Transform Player;
    // Use this for initialization
    void Start()
    {
        if (ChangePos)
        {
            Player = GameObject.FindGameObjectWithTag("Player").transform;
            pos = Player.transform.position;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            PlayerPrefs.SetInt("deaths", PlayerPrefs.GetInt("deaths") + 1);
            if (ChangePos)
            {
                Player.position = pos;
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
            }
        }
    }
}
