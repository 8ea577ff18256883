/*
 * Loads scenes from menu buttons and timed screens. On enable it can schedule a delayed load of
 * levelname and makes the saved lvl at least 1. On objects named LevelNumber it takes the number
 * from the name, shows it, and locks the button when that number is past the unlocked level.
 * OnLoad chooses its target by the object's name; for a level button it stores the level in
 * loadlvl and loads the Loader scene asynchronously behind a progress bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loader : MonoBehaviour {
	
	public string levelname;

    public Transform Canvas;
    public GameObject Menu;

	public float time;
    public int lvlvalue;
	
	public bool Wait = true;
    void OnEnable() {

        if(this.gameObject.name.StartsWith("LevelNumber")) {
            int.TryParse (this.gameObject.GetComponentInChildren<Text> ().text, out lvlvalue); 
        }

        if (Wait)
            StartCoroutine(OnWait());

        if (PlayerPrefs.GetInt("lvl") == 0) {
            PlayerPrefs.SetInt("lvl", 1);
        }
        

            if (this.gameObject.name.StartsWith("LevelNumber")) {
                    Canvas = GameObject.Find ("Loading Canvas").transform;
                    Menu = GameObject.Find ("Menu");
                // With 15 characters the number is one character at index 13, and with 16 it is
                // two; for example, "LevelNumber (7)" shows 7 and "LevelNumber (12)" shows 12.
                if (this.gameObject.name.Length == 15) {
                    transform.Find("Text").GetComponent<Text>().text = this.gameObject.name.Substring(13, 1);
                }
                if (this.gameObject.name.Length == 16) {
                    transform.Find("Text").GetComponent<Text>().text = this.gameObject.name.Substring(13, 2);
                }
                int.TryParse (this.gameObject.GetComponentInChildren<Text> ().text, out lvlvalue);
                // Buttons outside ButtonsAll lock when their number exceeds the saved lvl, and
                // removing this component leaves them with no load action.
                if (transform.parent.name != "ButtonsAll" && PlayerPrefs.GetInt("lvl") < lvlvalue) {
                    transform.Find ("Text").gameObject.SetActive (false);
                    transform.Find ("Lock").gameObject.SetActive (true);
                    Destroy (this.gameObject.GetComponent<Loader> ());
                }
            }
    }
	
    private IEnumerator OnWait() {
        yield return new WaitForSeconds(time);
        SceneManager.LoadScene(levelname);
    }
    public void OnLoad() {
        Time.timeScale = 1;
        if (this.gameObject.name.StartsWith("LevelNumber")) {
            int.TryParse(this.gameObject.GetComponentInChildren<Text>().text, out lvlvalue);
            // The stored value is the level number plus 2, so level 1 maps to build index 3.
            PlayerPrefs.SetInt("loadlvl", lvlvalue + 2);
            StartCoroutine(AsynchronousLoad());
        }
        else if (this.gameObject.name == "Boss") {
            SceneManager.LoadScene("Loader2");
        }
        else if (!string.IsNullOrEmpty(levelname)) {
            SceneManager.LoadScene(levelname);
        }
        else {
            SceneManager.LoadScene("Loader");
        }
    }

    IEnumerator AsynchronousLoad() {
        GetComponent<LevelButton>().enabled = false;
        GetComponent<Button>().enabled = false;
        GetComponent<Image>().enabled = false;

        this.gameObject.transform.Find("Text").gameObject.SetActive(false);
        Canvas.Find("Loading Bar").gameObject.SetActive(true);
        var slider = Canvas.Find("Loading Bar").Find("Slider").gameObject.GetComponent<Slider>();

        Destroy(Menu);

        // Destroy takes effect at the end of the frame, so if this button sits under Menu,
        // reparenting it here in the same frame keeps it and this coroutine alive.
        transform.parent = Canvas;

        var txt = Canvas.Find("Loading Bar").Find("Text").gameObject.GetComponent<Text>();

        yield return null;

        AsyncOperation ao = SceneManager.LoadSceneAsync("Loader");
        // With activation held, progress stops at 0.9, so it is divided by 0.9 for the bar; for
        // example, 0.45 shows 50%.
        ao.allowSceneActivation = false;

        while (!ao.isDone) {
            float progress = Mathf.Clamp01(ao.progress / 0.9f);

            Debug.Log(progress * 100 + "%");

            txt.text = (int)(progress * 100) + "%";
            slider.value = progress;

            // isDone turns true only after activation is allowed and the scene switches, which
            // ends the loop.
            if (ao.progress == 0.9f) {
                ao.allowSceneActivation = true;
            }

            yield return null;
        }
    }
}
