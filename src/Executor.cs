/*
 * Carries out one command on Player per enable: the caller sets Command and Force, enables the
 * component, and then waits until it disables itself. Right and Left move 0.05 units per frame
 * until the player is Force units from its x at enable time, Jump pushes once if the player is
 * grounded, and Wait lasts Force seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets._2D;
using UnityEngine;
public class Executor : MonoBehaviour {
    public CommandType Command;
    public GameObject Player;
    public int Force;
    public float Pos;
    public bool Used;
    void OnEnable()
    {
        Used = false;
        // Start point for Left and Right, captured on enable, so Command and Force must be set
        // before enabling; with Pos 1 and Force 3, Right stops once x reaches 4.
        Pos = Player.transform.position.x;
            if (Command == CommandType.Jump)
            {
                Jump();
            }
            if (Command == CommandType.Wait)
            {
                StartCoroutine(Wait());
            }
    }
    void Update()
    {
        if (Command == CommandType.Right)
        {
            if (Player.transform.position.x < Pos + Force)
            {
                Player.transform.Translate(0.05f, 0, 0);

            }else
            if(!Used)
            {
                this.enabled = false;
                Used = true;
            }
        }else
        if (Command == CommandType.Left)
        {
            if (Player.transform.position.x > Pos - Force)
            {
                Player.transform.Translate(-0.05f, 0, 0);
            } else
            if(!Used)
            {
                if (Player.transform.position.x <= Pos - Force)
                {
                    this.enabled = false;
                    Used = true;
                }
            }
        }
    }
    
    void Jump()
    {
        if (Player.GetComponent<PlatformerCharacter2D>().m_Grounded)
        {
            Player.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 650));
            Player.GetComponent<AudioSource>().PlayOneShot(Player.GetComponent<PlatformerCharacter2D>().Jump, 1f);
        }
        // Disables even when the player is not grounded, so an airborne jump is skipped instead of
        // waited for.
        this.enabled = false;
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(Force);

        this.enabled = false;
    }
}
