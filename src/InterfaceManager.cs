/*
 * Keeps one instance across scenes. After each scene load, it finds that scene's tip, pause and
 * restart controls, so SwitchUI can enable or disable the tip and pause buttons together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InterfaceManager : MonoBehaviour {

    public static InterfaceManager instance;
    Transform Main;
    TipButton Tip;
    Pause_ Pause;
    Restart Restart_;
    Button[] Buttons = new Button[2];
	void Start ()
    {
        // This runs before the duplicate check, so a second copy is marked persistent and then
        // destroyed.
        DontDestroyOnLoad(this.gameObject);

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

    }
    void OnLevelWasLoaded()
    {


        // Each loaded scene must contain an Interface object and TipButton and Pause_ components
        // with TipButton and PauseButton children, or the lookups below fail.
        Main = GameObject.Find("Interface").transform;
        Tip = FindObjectOfType<TipButton>();
        Pause = FindObjectOfType<Pause_>();
        Restart_ = FindObjectOfType<Restart>();


        Buttons[0] = Tip.transform.Find("TipButton").gameObject.GetComponent<Button>();
        Buttons[1] = Pause.transform.Find("PauseButton").gameObject.GetComponent<Button>();


    }

    /// <summary>
    /// Toggles only the two Button components and the TipButton and Pause_ scripts; Restart_ is
    /// found but not changed here.
    /// </summary>
    public void SwitchUI(bool value)
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].enabled = value;
        }

        Tip.enabled = value;
        Pause.enabled = value;
        
    }
}
