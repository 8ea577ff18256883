/*
 * Runs a one-time setup chosen by ID. "Played" sends first-time players to the Comics scene and
 * records it. "Grided" shows Objs[1] instead of Objs[0] when the saved Grided setting is on.
 */
using UnityEngine;

public class FirstPlay : MonoBehaviour
{
    public string ID;
    public GameObject[] Objs;
    private void Awake()
    {
        if (ID == "Played")
        {
            if (!PlayerPrefsX.GetBool("Played"))
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("Comics");
                // The scene load does not happen immediately, so this flag is still saved.
                PlayerPrefsX.SetBool("Played", true);
            }
        }
        else if (ID == "Grided")
        {
            if (PlayerPrefsX.GetBool("Grided"))
            {
                Objs[0].SetActive(false);
                Objs[1].SetActive(true);
            }
            else
            {
                Objs[1].SetActive(false);
                Objs[0].SetActive(true);
            }
        }
        enabled = false;
    }
}
