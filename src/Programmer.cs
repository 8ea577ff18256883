/*
 * Turns typed lines into a sequence of player commands and runs them through Executor. Read splits
 * this object's Text into Commands, Run restarts the Running coroutine, and Running resets the
 * player and platforms, then hands each command to Exe and waits until Exe disables itself before
 * taking the next. Bad input shows ErrorText until a key is pressed, while the program carries on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets._2D;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
public class Programmer : MonoBehaviour {
    public Transform StartPos;
    public Transform Player;
    public Executor Exe;
    public PlatformMover[] Platforms;
    Text txt;
    public Text ErrorText;
    float pos;
    public string[] Commands;
    public bool moving;
    public bool right;
    public int force;
    private Coroutine running;
    void Start()
    {
        // Running puts the player at the start first; the platforms then wait for a program.
        running = StartCoroutine(Running());
        // Runs after Running's first synchronous part, so it undoes the platform enabling done
        // there until Run is called.
        foreach (PlatformMover pl in Platforms)
        {
            pl.enabled = false;
            pl.platform.transform.position = pl.myWaypoints[0].transform.position;
        }
        txt = GetComponent<Text>();
    }
    public void Read()
    {
        if (txt.text != null)
        {
            // Splits on either CR or LF and drops empty pieces, so blank lines vanish: left 3,
            // CRLF, CRLF, jump gives two commands.
            Commands = txt.text.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
        }
    }
    public void Run()
    {
        if (Commands != null)
        {
            // Stopping the old run first keeps two coroutines from driving Exe at once.
            if (running != null) StopCoroutine(running);
            running = StartCoroutine(Running());
        }

    }
    public IEnumerator Running()
    {
        Player.position = new Vector2(-8.5f, -2.213846f);
        foreach (PlatformMover pl in Platforms)
        {
            Debug.Log("worl");
            pl.enabled = true;
            pl.platform.transform.position = pl.myWaypoints[0].transform.position;
        }
        foreach (string word in Commands)
        {
            
            // Commands match by case-insensitive prefix, so Right(5) and rightward 5 both run
            // Right with force 5.
            force = GetForce(word);
            Debug.Log(word + "(" + force + ")");
            if (word.ToLower().StartsWith("left"))
            {
                // A negative value reports the error and moves straight on to the next command
                // without running this one.
                if (force < 0)
                {
                    ErrorText.text = "ERROR! \nForce can't be negative";
                    StartCoroutine(Error());
                }
                else
                {
                    Exe.Command = CommandType.Left;
                    Exe.Force = force;
                    Exe.enabled = true;
                    yield return new WaitWhile(() => Exe.enabled == true);
                }
            }
            else
            if (word.ToLower().StartsWith("right"))
            {
                if (force < 0)
                {
                    ErrorText.text = "ERROR! \nForce can't be negative";
                    StartCoroutine(Error());
                }
                else
                {
                    Exe.Command = CommandType.Right;
                    Exe.Force = force;

                    Exe.enabled = true;
                    yield return new WaitWhile(() => Exe.enabled == true);
                }
            }
            else
            if (word.ToLower().StartsWith("wait"))
            {
                if (force < 0)
                {
                    ErrorText.text = "ERROR! \nForce can't be negative";
                    StartCoroutine(Error());
                }
                else
                {
                    Exe.Command = CommandType.Wait;
                    Exe.Force = force;
                    Exe.enabled = true;
                    yield return new WaitWhile(() => Exe.enabled == true);
                }
            } 
            else
            if (word.ToLower().StartsWith("jump"))
            {
                // No sign check here; Executor.Jump pushes with a fixed 650 whatever Force is.
                Exe.Command = CommandType.Jump;
                Exe.Force = force;
                Exe.enabled = true;
                yield return new WaitWhile(() => Exe.enabled == true);
            }
            // Tested apart from the chain above, so any line with none of the four prefixes
            // reports an error and is skipped.
            if (!word.ToLower().StartsWith("left") && !word.ToLower().StartsWith("right") && !word.ToLower().StartsWith("wait") && !word.ToLower().StartsWith("jump"))
            {
                ErrorText.text = "ERROR! \nUnknown command: " + word;
                StartCoroutine(Error());
            }
        }
    }
    static int GetForce(string input)
    {
        int result;
        // Takes the first signed integer in the line; with no digits, or a number too big for int,
        // TryParse fails and result stays 0: jump gives 0, wait 2s gives 2, left -1 gives -1.
        int.TryParse(Regex.Match(input, @"[+-]?\d+").Value, out result);
        return result;
    }

    IEnumerator Error()
    {
        Debug.Log("eRROr!");
        txt.enabled = false;
        ErrorText.enabled = true;
        // The one-second pause means a key pressed right away does not dismiss the message; after
        // it, any key brings back the program text.
        yield return new WaitForSeconds(1f);
        yield return new WaitUntil(() => Input.anyKeyDown);

        txt.enabled = true;
        ErrorText.enabled = false;
        Debug.Log("eRROr!");
    }
    void Update()
    {

    }
}
