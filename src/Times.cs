/*
 * Loads the LevelNum scene once 15 seconds have passed since this level loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Times : MonoBehaviour
{

    public string LevelNum = "Level9";

    // Update is called once per frame
    void Update () {
       if (Time.timeSinceLevelLoad >= 15)
        {
            Load();
        }
	}

    void Load ()
    {
        SceneManager.LoadScene(LevelNum);
    }
}
