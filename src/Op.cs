/*
 * A logic gate in a chain of buttons, gates and switches. Check computes Out from In using Fn; any
 * other Fn value keeps the previous Out. It then writes Out into input slot Num of the next Op or
 * OpSwitch and calls that object's Check, so a change ripples forward. If the next object is named
 * "door", a true output opens it and disables this gate. The wire animators follow Out, and a
 * random connect sound plays whenever Out is true.
 */
using UnityEngine;

public class Op : MonoBehaviour {

    public FType Fn;
    public bool[] In;
    public bool Out;
    public int Num;

    public GameObject NextOp;
    public OpType NextType;

    public GameObject Wire;
    public Animator[] Wires;
    public bool MultipleWire;

    AudioSource Source;
    public AudioClip[] ConnectSounds;

    private void Start()
    {
        // When Wire has no Animator of its own, the Animators on its children are driven instead.
        if (Wire.GetComponent<Animator>() == null)
        {
            MultipleWire = true;
            Wires = Wire.GetComponentsInChildren<Animator>();
        }
        Source = GetComponent<AudioSource>();

        Check();
    }

    public void Check () {
        // A button or gate can signal this one before its own Start has run, so Start sets it up
        // first.
        if (Source == null) { Start(); return; }
        switch (Fn)
        {
            case FType.and:
                Out = In[0] & In[1];
                break;
            case FType.xor:
                Out = In[0] ^ In[1];
                break;
            case FType.invert:
                Out = !In[0];
                break;
            default:
                break;
        }

        if (NextOp != null)
        {
            if (NextOp.name != "door")
            {
                if (NextType == OpType.Op)
                {
                    // Num indexes the next object's In array, not this one's. For example, Num 1
                    // feeds the second input of an and gate.
                    NextOp.GetComponent<Op>().In[Num] = Out;
                    NextOp.GetComponent<Op>().Check();
                }
                else
                {
                    NextOp.GetComponent<OpSwitch>().In[Num] = Out;
                    NextOp.GetComponent<OpSwitch>().Check();
                }
            }
            else
            {
                if (Out)
                {
                    NextOp.GetComponent<Door>().Open();
                    // Disabling the component stops only Unity callbacks, so direct calls to Check
                    // still run.
                    this.enabled = false;
                }
            }
        }

        if (MultipleWire)
        {
            for (int i = 0; i < Wires.Length; i++)
            {
                Wires[i].SetBool("Active", Out);
            }
        } else
        {
            Wire.GetComponent<Animator>().SetBool("Active", Out);
        }

        if (Out)
        {
            // The sound plays on every evaluation that yields true, including ones where Out did
            // not change.
            Source.PlayOneShot(ConnectSounds[Random.Range(0, ConnectSounds.Length)]);
        }

    }
}
