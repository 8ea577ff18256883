/*
 * Reloads the level and counts each reload in the "reloads" pref. The on-screen button works only
 * while UIManager.UIInterfaceEnabled is set, and the R key only while UIKeyboardEnabled is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void ReloadProcedure()
    {
        PlayerPrefs.SetInt("reloads", PlayerPrefs.GetInt("reloads") + 1);

        SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }

    public void Reload ()
    {
        if (UIManager.UIInterfaceEnabled)
        {

            ReloadProcedure();

        }
    }
    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            if (UIManager.UIKeyboardEnabled)
            {
                ReloadProcedure();
            }
        }
    }
}
