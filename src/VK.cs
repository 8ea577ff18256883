/*
 * Sets the saved level progress "lvl" to 25 whenever this object starts.
 */
using UnityEngine;

public class VK : MonoBehaviour
{
	void Start ()
	{
		PlayerPrefs.SetInt("lvl", 25);
	}

	void Update ()
	{
		
	}
}
