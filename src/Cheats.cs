/*
 * Loads the scene one build index after, or before, the first loaded scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Cheats : MonoBehaviour {
    public void Next()
    {
        SceneManager.LoadScene(SceneManager.GetSceneAt(0).buildIndex + 1);
    }

    public void Previous()
    {
        SceneManager.LoadScene(SceneManager.GetSceneAt(0).buildIndex - 1);
    }
}
