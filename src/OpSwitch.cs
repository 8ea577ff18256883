/*
 * A clickable switch in a logic circuit. A click flips the sprite and toggles Status between 0 and
 * 1, then Check pushes a signal into the next Op objects, updates the wire animations and plays a
 * connect sound when the routed signal is on. A left-side switch uses Status to pick one of its
 * inputs for NextOps[0]; any other switch uses Status to route In[0] towards one of two outputs.
 */
using UnityEngine;

public class OpSwitch : MonoBehaviour
{
    public int Status;
    public bool[] In;
    public bool LeftSide;
    public int Num;
    public Op[] NextOps;
    private SpriteRenderer Rndr;
    public GameObject Wire;
    public Animator[] Wires;
    public Animator Wires2;
    public bool MultipleWire;

    public AudioClip SwitchSound;
    public AudioClip[] ConnectSounds;
    AudioSource Source;

    // Start is called before the first frame update
    void Start()
    {
        Rndr = GetComponent<SpriteRenderer>();
        Source = GetComponent<AudioSource>();
        Check();
    }

    private void OnMouseDown()
    {
        Source.PlayOneShot(SwitchSound);
        Rndr.flipY = !Rndr.flipY;
        if (Status == 0)
        {
            Status = 1;
        } 
        else
        {
            Status = 0;
        }
        
        Check();
    }

    public void Check()
    {
        // As in Op, a signal can come before Start has run.
        if (Source == null) { Start(); return; }
        if (LeftSide)
        {
            // Status picks the input: with Status 1, In[1] is written into slot Num of the next
            // Op, which then re-evaluates.
            NextOps[0].In[Num] = In[Status];
            NextOps[0].Check();
            if (MultipleWire)
            {
                for (int i = 0; i < Wires.Length; i++)
                {
                    Wires[i].SetBool("Active", In[Status]);
                }
            } 
            else
            {
                Wire.GetComponent<Animator>().SetBool("Active", In[Status]);
            }
        } 
        else
        {
            // If the Op chosen by Status is not an invert gate, In[0] goes to NextOps[0] and
            // NextOps[1] gets false; otherwise NextOps[1]'s input follows Status rather than
            // In[0].
            if (NextOps[Status].GetComponent<Op>().Fn != FType.invert)
            {
                NextOps[0].In[Num] = In[0];
                NextOps[1].In[0] = false;

            }
            else
            {

                if (Status == 1)
                {
                    NextOps[1].In[0] = true;
                }
                else
                {
                    NextOps[1].In[0] = false;
                }
            }

            NextOps[0].Check();
            NextOps[1].Check();

            // Status 0 lights the Wires array with In[0] and darkens Wires2; Status 1 darkens the
            // array and lights Wires2 with In[0].
            if (Status == 0)
            {
                for (int i = 0; i < Wires.Length; i++)
                {
                    Wires[i].SetBool("Active", In[0]);
                }
                Wires2.GetComponent<Animator>().SetBool("Active", false);
            }
            else
            {
                for (int i = 0; i < Wires.Length; i++)
                {
                    Wires[i].SetBool("Active", false);
                }
                Wires2.GetComponent<Animator>().SetBool("Active", In[0]);
            }
        }

        if (LeftSide && In[Status])
        {
            Source.PlayOneShot(ConnectSounds[Random.Range(0, ConnectSounds.Length)]);
        } else if (!LeftSide && In[0])
        {
            Source.PlayOneShot(ConnectSounds[Random.Range(0, ConnectSounds.Length)]);
        }
    }
}
