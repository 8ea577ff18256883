/*
 * Forwards Resume and Exit from menu buttons to the Pause_ component on the object named "Pause",
 * found at Start.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class PauseButton : MonoBehaviour {
    Pause_ Main;
    // Use this for initialization
    void Start () {
        Main = GameObject.Find("Pause").GetComponent<Pause_>();
	}
	
	public void Resume () {
        Main.Resume();
    }

    public void Exit()
    {
        Main.Exit();
    }
}
