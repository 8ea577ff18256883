/*
 * Toggles between obj1 and obj2 when Escape is pressed, if UIManager.UIKeyboardEnabled allows
 * keys. On the Main Camera, it finds the Pause object and the PausePanel itself and freezes time
 * while the panel is open. On Settings, it also hides the Color Canvas on each press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Escape : MonoBehaviour {

	public GameObject obj1; 
	public GameObject obj2;
	GameObject obj3;
	bool escaped;
	bool Menu;
	void Start ()
	{
        // timeScale carries across scene loads, so it is set back to 1 here in case a paused scene
        // was left.
        Time.timeScale = 1;
		escaped = false;
		if (this.gameObject.name == "Main Camera") {
			obj1 = GameObject.Find ("Pause");
            obj2 = GameObject.Find("Canvas").transform.Find("PausePanel").gameObject;
            transform.localPosition = new Vector3(0, 1.625f, -10);
        }
        if (this.gameObject.name == "Settings")
        {
            obj3 = GameObject.Find("Color Canvas");
            Menu = true;
        }
		if (this.gameObject.name == "Credits" || this.gameObject.name == "Levels")
			{
				Menu = true;
			}
	}
    void Update ()
    {
		if (Input.GetKeyDown (KeyCode.Escape) && UIManager.UIKeyboardEnabled)
        {
            if (!escaped)
            {
                obj1.SetActive(false);
                obj2.SetActive(true);
                // When obj3 exists, escaped is left unchanged, so each press again hides obj1 and
                // shows obj2.
                if (obj3 != null)
                {
                    obj3.SetActive(false);
                }
                else
                {
                    escaped = true;
                }
                if (this.gameObject.name == "Main Camera")
                {
                    // Time is frozen only for the in-game pause; menu objects toggle without
                    // touching it.
                    Time.timeScale = 0;
                }
            }
            else
            {
                obj2.SetActive(false);
                obj1.SetActive(true);
                if (obj3 != null)
                {
                    obj3.SetActive(false);
                }
                else
                {
                    escaped = false;
                }
                if (this.gameObject.name == "Main Camera")
                {
                    Time.timeScale = 1;
                }
            }
        }
    }
}
