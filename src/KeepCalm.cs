/*
 * Opens the door if no key is pressed in the first 7 seconds after the level loads. Any earlier
 * key press sets isCalm to false for good, and Say shows one message, then another 3 seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KeepCalm : MonoBehaviour
{
    Door door;
    public Text txt;
    bool isCalm = true;
    // Start is called before the first frame update
    void Start()
    {
        door = FindObjectOfType<Door>();
        txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_keep_calm1");
        // The font is replaced only when a font named after the saved language exists under
        // Resources/Fonts.
        if (Resources.Load<Font>("Fonts/" + PlayerPrefs.GetString("Language")) != null)
            txt.font = Resources.Load<Font>("Fonts/" + PlayerPrefs.GetString("Language"));
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeSinceLevelLoad >= 7 && isCalm == true)
        {
            door.Open();
            txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_keep_calm4");
            this.enabled = false;
        }

        // Say clears isCalm straight away, so later key presses start no further coroutines.
        if (Input.anyKeyDown && Time.timeSinceLevelLoad < 10 && isCalm == true)
        {
            StartCoroutine(Say());
        }
    }

    IEnumerator Say()
    {
        isCalm = false;

        txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_keep_calm2");
        yield return new WaitForSeconds(3);
        txt.text = LocalizationManager.instance.GetLocalizedValue("lvl_keep_calm3");
    }
}
