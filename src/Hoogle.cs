/*
 * Drives an in-game search page: typing suggests up to five completions from wordsBase, the arrow
 * keys move through the suggestion buttons, and Search reacts to the submitted query. Awake fills
 * wordsBase from a JSON list in the streaming assets folder, then adds winwords and Results
 * inputs. A query equal to a winword opens the door, and one equal to a Results input shows its
 * output in MessageBox. The TV's activate and deactivate events switch UIManager keyboard handling
 * off and on, and Update handles arrows only while the TV is in use.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// Pairs a query In with the text Out shown for it. Queries are lowercased before comparing, so In
/// only matches if it is lowercase. A tilde in Out becomes a line break.
/// </summary>
[System.Serializable]
public class Request {
	public string In;
	public string Out;
}
public class Hoogle : MonoBehaviour
{
	public Button item;
	public InputField inputField;
	public TV computer;
	public Door door;
	Restart restart;
	Pause_ pause;
	public List<string> wordsBase;
	public string[] winwords;
	public Request[] Results;
	public GameObject MessageBox;
	/// <summary>
	/// Counts distinct Results queries that were found; wordCheck holds the ones already counted,
	/// so a repeated query adds nothing.
	/// </summary>
	private uint countResults = 0;
	private List<Button> items = new List<Button>();
 	private int selectedItem = -1;
	private Vector3 translateItems = new Vector3(0, 30);
	private List<string> wordCheck = new List<string>();
	/// <summary>
	/// Shape of the JSON file that JsonUtility reads: a single querries array.
	/// </summary>
	[Serializable]
	private struct querriesData {
		public List<string> querries;
	}
	private void Awake() {
		computer.OnActive += OnComputerActive;
		computer.OnDisactive += OnComputerDisactive;
		item.gameObject.SetActive(false);
		inputField.transform.Find("Placeholder").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("lvl_hoogle2");
		restart = GameObject.Find("Restart").GetComponent<Restart>();
		pause = GameObject.Find("Pause").GetComponent<Pause_>();
		var qd = default(querriesData);
		var path = Application.streamingAssetsPath + "/iqueries.json";
		string JSONString = File.ReadAllText(path);
		qd = JsonUtility.FromJson<querriesData>(JSONString);
		wordsBase = qd.querries;
		int lenWinWords = winwords.Length;
		// Only winwords with an index below Results.Length are added here and tested in Search.
		for (int i = 0; i < Results.Length; i++) {
			if (i < lenWinWords) {
				wordsBase.Add(winwords[i]);
			}
			wordsBase.Add(Results[i].In);
		}
	}
	void Start()
	{
	}
	private void OnComputerActive() {
		UIManager.UIKeyboardEnabled = false;
	}
	private void OnComputerDisactive() {
		UIManager.UIKeyboardEnabled = true;
	}
	public void Search()
	{
		string querry = inputField.text;
		bool Link = false;
		// The address checks run in order, and Link keeps a later check from opening the same
		// query again. The query is still matched against the word lists afterwards.
		if (querry.Length >= 8) {
			if (querry.Substring(0, 7) == "http://") {
				Application.OpenURL(querry);
				Link = true;
			}
		}
		if (querry.Length >= 5 && !Link) {
			string subquerry = querry.Substring(querry.Length - 4, 4);
			if (subquerry == ".com" || subquerry == ".net") {
				Application.OpenURL(querry);
				Link = true;
			}
		}
		if (querry.Length >= 4 && !Link) {
			if (querry.Substring(querry.Length - 3, 3) == ".ru") {
				Application.OpenURL(querry);
				Link = true;
			}
		}
		int lenWinWords = winwords.Length;
		for (int i = 0; i < Results.Length; i++) {
			// A winword match opens the door and ends the loop, so Results entries at that index
			// and after it are not checked.
			if ((i < lenWinWords) && (querry.ToLower() == winwords[i])) {

				door.Open();
				break;
			}
			if (querry.ToLower() == Results[i].In) {
				MessageBox.SetActive(true);
				MessageBox.GetComponentInChildren<Text>().text = Results[i].Out.Replace("~", "\n");
				bool alreadyUsed = false;
				for (int j = 0; j < wordCheck.Count; j++) {
					if (querry.ToLower() == wordCheck[j]) {
						alreadyUsed = true;
						break;
					}
				}
				if (!alreadyUsed) {
					countResults++;
					wordCheck.Add(querry.ToLower());
				}
			}
		}
		computer.UnUse();
	}
	public void OnInput()
	{
		string querry = inputField.text;
		ClearItems();
		if (querry != string.Empty)
		{
			// Stops after five suggestions. The query is lowercased but the stored word is not, so
			// typing "Ab" suggests a stored "abc" but never "Abc".
			for (int i = 0; i < wordsBase.Count && items.Count < 5; i++)
			{
				if (wordsBase[i].Length >= querry.Length && wordsBase[i].Substring(0, querry.Length) == querry.ToLower())
				{
					
					AddItem(wordsBase[i]);
				}
			}
		}
	}
	public void OnButton()
	{
		// AddItem names each suggestion object after its word, so the selected button's name is
		// the text to put in the field.
		inputField.text = EventSystem.current.currentSelectedGameObject.name;
	}
	public void ClearItems()
	{
		selectedItem = -1;
		foreach (Button i in items)
		{
			Destroy(i.gameObject);
		}

		items = new List<Button>();
	}
	public void AddItem(string s)
	{
		GameObject tempItem = Instantiate(item.gameObject);
		tempItem.SetActive(true);
		Button tempButton = tempItem.GetComponent<Button>();
		items.Add(tempButton);

		tempItem.name = s;
		tempItem.GetComponentInChildren<Text>().text = s;
		tempItem.transform.SetParent(inputField.transform.parent);
		// Each new item sits 30 units further below the input field, so the first is 30 below and
		// the third is 90 below.
		tempItem.transform.localPosition = inputField.transform.localPosition - translateItems * items.Count;
		tempItem.transform.localScale = inputField.transform.localScale;
		
	}
	private void Update() {
		if (!computer.TvUse) {
			return;
		}
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			SelectNextItem();
		}
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			SelectPrevItem();
		}
	}
	private void SelectNextItem() {
		selectedItem++;
		// Clamped to the last item. With no items the index stays at -1 and nothing is selected.
		if (selectedItem >= items.Count) {
			selectedItem = items.Count - 1;
		}
		if (selectedItem != -1) {
			items[selectedItem].Select();
		}
	}
	private void SelectPrevItem() { 
		selectedItem--;
		// Moving above the first item returns focus to the input field so the player can type
		// again.
		if (selectedItem < -1) {
			selectedItem = -1;
		}
		if (selectedItem != -1) {
			items[selectedItem].Select();
		} else {
			inputField.Select();
			inputField.ActivateInputField();
		}
	}
}
