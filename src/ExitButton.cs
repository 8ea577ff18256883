/*
 * Shows this exit control on Windows and Linux players, the Windows editor, macOS players and
 * Android. It hides the control on the macOS editor, iPhone, WebGL and every other platform.
 * Goodbye quits the application, first saving an "exit_used" flag when savequit is set.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
    public bool savequit;
    // Use this for initialization
    void Start () {
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsPlayer:
                gameObject.SetActive(true);
                break;
            case RuntimePlatform.WindowsEditor:
                gameObject.SetActive(true);
                break;
            case RuntimePlatform.LinuxPlayer:
                gameObject.SetActive(true);
                break;
            case RuntimePlatform.OSXPlayer:
                gameObject.SetActive(true);
                break;
            case RuntimePlatform.Android:
                gameObject.SetActive(true);
                break;
            case RuntimePlatform.OSXEditor:
                gameObject.SetActive(false);
                break;
            case RuntimePlatform.IPhonePlayer:
                gameObject.SetActive(false);
                break;
            case RuntimePlatform.WebGLPlayer:
                gameObject.SetActive(false);
                break;
            // Any platform not listed above also hides the control.
            default:
                gameObject.SetActive(false);
                break;
        }
    }
	
	public void Goodbye () {
        if (savequit)
        {
            // The same PlayerPrefsX key "exit_used" is also set by Pause_.Exit.
            PlayerPrefsX.SetBool("exit_used", true);
        }
        Application.Quit();
    }
}
