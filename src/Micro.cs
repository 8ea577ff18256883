/*
 * An interactable that starts shrinking the game window each frame once the player presses E
 * inside its trigger, and also enables SpawnPlatfroms. The trigger handlers swap the localized
 * prompt and set _in. A physical collision with a Player-tagged object shows the cursor and calls
 * Next. Next restores the saved resolution and fullscreen state, updates the saved level and loads
 * the next scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Micro : MonoBehaviour {

    bool begin;
    
    public Text txt;
    int saveH, saveW, stepH, stepW;
    public string[] words;
    bool _in, fullScreen;

    private void Start()
    {
        // The starting size and fullscreen flag are saved here so Next can restore them.
        saveW = Screen.width;
        saveH = Screen.height;
        fullScreen = Screen.fullScreen;
        stepH = 9;
        stepW = 16;

        if (Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) != null)
        {
            txt.font = Resources.Load("Fonts/" + PlayerPrefs.GetString("Language")) as Font;
        }

        txt.enabled = true;
        txt.text = LocalizationManager.instance.GetLocalizedValue(words[0]);
    }

    void Update () {
		if (begin)
        {
            
            // Each frame removes 16 by 9 pixels in windowed mode. Shrinking stops only once both
            // dimensions are at or below 160 by 90, and the steps are then zeroed.
            Screen.SetResolution(Screen.width - stepW, Screen.height - stepH, false);
            if (Screen.width <= 160 && Screen.height <= 90)
            {
                begin = false;
                stepH = 0; stepW = 0;
            }
        }

        if (Input.GetKeyDown(KeyCode.E) && _in)
        {
            begin = true;
            GetComponent<SpawnPlatfroms>().enabled = true;
        }
    }

    /// <summary>
    /// Any collider, not only the player, changes the prompt and sets _in.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        txt.text = LocalizationManager.instance.GetLocalizedValue(words[1]);
        _in = true;
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        txt.text = LocalizationManager.instance.GetLocalizedValue(words[0]);
        _in = false;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            Cursor.visible = true;
            Next();
        }
    }

    public void Next ()
    {
        Screen.SetResolution(saveW, saveH, fullScreen);
        // lvl changes only when it is below the current build index, and then becomes that index
        // minus one. For example, at index 5 with a stored 2, it becomes 4.
        if (PlayerPrefs.GetInt("lvl") < SceneManager.GetActiveScene().buildIndex)
        {
            PlayerPrefs.SetInt("lvl", SceneManager.GetActiveScene().buildIndex - 1);
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
