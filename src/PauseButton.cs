using UnityEngine.SceneManagement;
using UnityEngine;

public class PauseButton : MonoBehaviour {
    Pause_ Main;
    // Use this for initialization
    void Start () {
        Main = Camera.main.gameObject.GetComponent<Pause_>();
	}
	
	public void Resume () {
        Main.Resume();
    }

    public void Exit()
    {
        Main.Exit();
    }
}
