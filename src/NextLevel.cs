/*
 * Ends a level when the player touches this object, by collision or by trigger, matched by tag or
 * by name. It shows the cursor, records progress in "lvl" and loads the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour
{
	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag == "Player" || col.gameObject.name == "Player") {
			Cursor.visible = true;
			Next ();
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		
	
		if (col.gameObject.tag == "Player" || col.gameObject.name == "Player") {
			Cursor.visible = true;
			Next ();
		}


	}

	public void Next ()
	{
        TipButton.tipTimer = 0f;
        // Stores buildIndex - 1 only when the saved value is lower than the index; at build index
        // 5 with "lvl" at 3, it becomes 4.
        if (PlayerPrefs.GetInt ("lvl") < SceneManager.GetActiveScene ().buildIndex) {
			PlayerPrefs.SetInt ("lvl", SceneManager.GetActiveScene ().buildIndex - 1);
		}
		if (SceneManager.GetActiveScene().name == "Planets") {
            SceneManager.LoadScene("Menu");
        }
		else
		if (SceneManager.GetActiveScene().name == "Algorithm") {
			SceneManager.LoadScene ("Last");
		} else {
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
		}
		if (SceneManager.GetActiveScene ().name != "Grid") {
			PlayerPrefsX.SetBool ("Grided", false);
		}
	}
}
