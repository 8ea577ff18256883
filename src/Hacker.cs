/*
 * Plays a fake terminal typing scene. Every key press other than a mouse button reveals the next
 * character of a scripted command list, which follows a prompt built from the user name. Each
 * completed line appends the prompt again, and an underscore cursor blinks every half second.
 * After the last line the door opens and the TV and text are put away. Restart and tip buttons
 * stay disabled while this component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hacker : MonoBehaviour
{
    public int Line = 1;
    private Text txt;
    private TipButton _TipButton;
    private Restart _RestartButton;
    public Door door;
    public GameObject[] Txts;
    public int Letter;
    private string Code;
    private string Cmd;
    public string Dir;
    private bool Blink;

    private void OnEnable()
    {
        _RestartButton = FindObjectOfType<Restart>();
        _TipButton = FindObjectOfType<TipButton>();
        _RestartButton.enabled = false;
        _TipButton.enabled = false;
    }
    private void OnDisable()
    {
        _RestartButton.enabled = true;
        _TipButton.enabled = true;
    }

    void Start()
    {
        Code = 
            " Start SystemLogin.exe \n" +
            " Login:Hacker \n" +
            " Password:****** \n" +
            " Crypt Internet.Connection \n" +
            " Start System.exe \n" +
            " Start HackingTools.exe \n" +
            " Start HackMachine.exe \n" +
            " KillTask GameProtect.exe \n" +
            " HackingTools>DisableDoorProtect \n" +
            " HackingMachine>HackDoor \n" +
            " Hack \n ";
        Dir = Dir + System.Environment.UserName + ">";
        txt = GetComponent<Text>();
        txt.text = Dir;
        StartCoroutine(Blinking());
        Cmd = " " + Dir;
    }

    IEnumerator Blinking()
    {
        // Toggles Blink and then starts a fresh copy of itself, so the underscore flips every 0.5
        // seconds.
        yield return new WaitForSeconds(0.5f);
        if(Blink)
        {
            Blink = false;
        }
        else
        {
            Blink = true;
        }
        StartCoroutine(Blinking());
    }

    void Update()
    {

        if (Input.anyKeyDown)
        {
            // anyKeyDown is also true for mouse clicks, so presses with a mouse button held are
            // filtered out.
            if(!Input.GetMouseButton(0) && !Input.GetMouseButton(1))
            {
                Letter += 1;
                // Letter is advanced before reading, so character 0 of Code is never appended; Cmd
                // begins with its own leading space instead.
                Cmd = Cmd + Code.Substring(Letter,1);
                if(Code.Substring(0,Letter).EndsWith(("\n")))
                {
                    Line += 1;
                    // Code has eleven newlines and Line starts at 1, so finishing the eleventh
                    // line brings Line to 12.
                    if(Line == 12)
                    {
                        door.Open();
                        TV tv = FindObjectOfType<TV>();
                        tv.UnUse();
                        Txts[0].SetActive(false);
                        Txts[1].SetActive(true);
                        Destroy(tv);
                        txt.enabled = false;
                        this.enabled = false;
                    }
                    Cmd = Cmd + Dir;
                }
            }
        }
        if(!Blink)
        {
            txt.text = Cmd;
        }
        else
        {
            txt.text = Cmd + "_";
        }
    }
}
