/*
 * Click copies this suggestion's object name into the Hoogle input, clears the suggestions and
 * selects the Search button.
 */
using UnityEngine;
using UnityEngine.UI;
public class HoogleItem : MonoBehaviour
{
	public HoogleItem() {
		
	}
	public void Click()
	{
		Hoogle hoogle = GameObject.FindGameObjectWithTag("GameController").GetComponent<Hoogle>();

		hoogle.inputField.text = this.name;
		hoogle.ClearItems();
		(GameObject.Find("Search").GetComponent<Button>()).Select();
	}
}
