/*
 * Toggles the pause menu on Escape while UIManager allows keyboard UI. Pausing shows PausePanel,
 * stops time and pauses sound through SetSoundOnLevel. It also hides the fake cursor and the "Tip"
 * and "Restart" objects, and unlocks the first-person cursor if HideCursor is set. Resume reverses
 * each step. Exit restores normal time, then saves "exit_used" and quits when SaveExit is set, and
 * loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public class Pause_ : MonoBehaviour {
    public GameObject PausePanel;
    public bool HideCursor;
    GameObject Player;
    public GameObject FakeCursor;
    SetSoundOnLevel limiter;
    private bool pause;
    public bool SaveExit;
    /// <summary>
    /// Slot 0 holds the optional "Tip" object, which may stay null; slot 1 holds "Restart", which
    /// is used without a null check.
    /// </summary>
    GameObject[] Stuff = new GameObject[2];
	
	void Start () {
        if(GameObject.Find("Tip") != null)
            Stuff[0] = GameObject.Find("Tip");
        Stuff[1] = GameObject.Find("Restart");
        Player = GameObject.FindGameObjectWithTag("Player");
        limiter = FindObjectOfType<SetSoundOnLevel>();
    }
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && UIManager.UIKeyboardEnabled)
        {
            if (!pause)
            {
                Pause();
            }
            else
                if (pause)
            {
                Resume();
            }
        }
	}

    public void PauseProcedure()
    {
        if (FakeCursor != null)
        {
            FakeCursor.SetActive(false);
        }
        limiter.Pause();
        if (HideCursor)
        {
            Player.GetComponent<FirstPersonController>().m_MouseLook.lockCursor = false;
            Player.GetComponent<FirstPersonController>().m_MouseLook.SetCursorLock(false);
        }
        PausePanel.SetActive(true);
        // A timeScale of 0 freezes physics and scaled timers until Resume or Exit sets it back to
        // 1.
        Time.timeScale = 0f;
        pause = true;
        if (Stuff[0] != null)
            Stuff[0].SetActive(false);
        Stuff[1].SetActive(false);
    }

    public void Pause()
    {
        // Escape pauses only when UIManager.UIInterfaceEnabled also holds; PauseProcedure itself
        // skips that check.
        if (UIManager.UIInterfaceEnabled)
        {
            PauseProcedure();
        }
    }

    public void Resume()
    {
        if (HideCursor)
        {
            Player.GetComponent<FirstPersonController>().m_MouseLook.lockCursor = true;
            Player.GetComponent<FirstPersonController>().m_MouseLook.SetCursorLock(true);
        }
        if (FakeCursor != null)
        {
            FakeCursor.SetActive(true);
        }
        limiter.UnPause();
        PausePanel.SetActive(false);
        Time.timeScale = 1f;
        pause = false;
        if (Stuff[0] != null)
            Stuff[0].SetActive(true);
        Stuff[1].SetActive(true);
    }

    public void Exit()
    {
        // Time is restored first so the next scene does not start frozen.
        Time.timeScale = 1f;
        if (SaveExit)
        {
            PlayerPrefsX.SetBool("exit_used", true);
            // Execution continues past Quit, so the Menu load below is also requested.
            Application.Quit();
        }
        SceneManager.LoadScene("Menu");
    }
}
