/*
 * Reloads the scene at index 0 of the loaded scenes when the player enters the trigger. A Clone
 * that enters is destroyed, and btn's TimeTravel is told to Decrease.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KillzoneTime : MonoBehaviour
{
    public Button btn;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }
        else if (other.tag == "Clone")
        {
            Destroy(other.gameObject);
            btn.GetComponent<TimeTravel>().Decrease();
        }
    }
}
