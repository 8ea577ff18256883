/*
 * Runs typed commands: CheckInput compares the text of _txt against fixed keywords and shows
 * objects, opens web pages, quits or advances the level through finish. Every check runs on its
 * own, so one input can trigger several actions.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Terminal : MonoBehaviour
{
	public Text _txt;
	public GameObject off;
	public GameObject notepad;
	public GameObject explorer;
	public GameObject portal;
	public NextLevel finish;

    void Awake()
    {
      
    }
	public void CheckInput ()
	{
        if (_txt.text == "shutdown") {
			off.SetActive (true);
		}
		if (_txt.text == "notepad") {
			notepad.SetActive (true);
		}
		if (_txt.text == "vk.com") {
			Application.OpenURL ("https://studio.example/");
		}

		// A case-insensitive substring match, unlike most checks here, which need the exact text
		// in the exact case; "My Music" also opens the page.
		if (_txt.text.ToLower().Contains ("music")) {
			Application.OpenURL ("https://music.example/");
		}

		if (_txt.text == "film" || _txt.text == "movie" || _txt.text == "cinema" || _txt.text == "lorrorio") {
			Application.OpenURL ("https://films.example/");
		}

		if (_txt.text == "creator" || _txt.text == "developer" || _txt.text == "credits" ) {
			Application.OpenURL ("https://author.example/");
		}
		if (_txt.text.ToLower () == "exit" || _txt.text == "quit") {
			Application.Quit ();
		}

		if (_txt.text == "anime" || _txt.text == "hentai") {
			Application.OpenURL ("https://anime.example/");
		}

		if (_txt.text == "next" || _txt.text == "next level" || _txt.text == "next lvl" || _txt.text == "skip")
        {
            finish.Next ();
        }

		// && binds tighter than ||, so any text containing both "door" and "spawn" in any order,
		// such as "door spawn now", also activates portal.
		if (_txt.text.ToLower() == "door" || _txt.text.ToLower() == "open the door" || _txt.text.ToLower().Contains("door") && _txt.text.ToLower().Contains("spawn") || _txt.text.ToLower() == "spawn door")
        {
            portal.SetActive(true);
        }

		if (_txt.text.ToLower () == "hotline miami") {
			System.Diagnostics.Process.Start("C:\\Program Files (x86)\\Steam\\steamapps\\common\\hotline_miami\\HotlineMiami.exe");
		}

	}

}
