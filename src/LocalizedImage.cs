/*
 * At start, shows the sprite of the first Imgs entry whose Language matches the saved language. It
 * goes on a UI Image, optionally at native size, or else on a SpriteRenderer, and the component
 * then disables itself; with no match the sprite stays as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedImage : MonoBehaviour {

	public LocalImage[] Imgs;
	public ImageType Type;
	public bool Resize;
	
	// Use this for initialization
	void Start () {
		
		string lang = PlayerPrefs.GetString("Language");
		
		for (int i = 0; i < Imgs.Length; i++) {
			if (lang == Imgs[i].Language) {
				if (Type == ImageType.UI) {
					GetComponent<Image>().sprite = Imgs[i].Img;
					if (Resize) {
						GetComponent<Image>().SetNativeSize();
					}
				}
				else {
					GetComponent<SpriteRenderer>().sprite = Imgs[i].Img;
				}
				break;
			}
		}
		enabled = false;
	}
}
