/*
 * Notices Alt+F4 and saves a flag in player prefs. On the next load, Awake sees the flag, swaps
 * the old object and text for their alternates, clears the flag and disables this component.
 */
using UnityEngine;

public class ExitCheck : MonoBehaviour
{
    public GameObject obj;
    public GameObject oldobj;
    public GameObject text;
    public GameObject oldtext;

    void Awake()
    {
        if (PlayerPrefsX.GetBool("exit_used"))
        {
            oldobj.SetActive(false);
            obj.SetActive(true);
            text.SetActive(true);
            oldtext.SetActive(false);
            PlayerPrefsX.SetBool("exit_used", false);
            this.enabled = false;
        }
    }


    void Update()
    {
        if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
        {
            if (Input.GetKeyDown(KeyCode.F4))
            {
                PlayerPrefsX.SetBool("exit_used", true);
            }
        }
    }
}
