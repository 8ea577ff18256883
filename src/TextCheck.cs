/*
 * On each physics step, loads lvlname once this object's Text exactly equals Message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextCheck : MonoBehaviour
{
	
	public string Message;

	public string lvlname;

	void FixedUpdate ()
	{
		if (GetComponent<Text> ().text == Message) {
			SceneManager.LoadScene (lvlname);
		}
	}
}
