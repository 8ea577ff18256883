/*
 * A clickable input for the gate chain. Each click flips Out, plays the click sound and calls
 * Check. Check writes Out into slot Num of the next Op or OpSwitch and makes it re-evaluate. It
 * then sets sprite Imgs[1] or Imgs[0] and the wires' Active flag. Start calls Check once so the
 * initial state reaches the chain.
 */
using UnityEngine;

public class OpButton : MonoBehaviour {

    public bool Out;
    public int Num;

    public GameObject NextOp;
    [SerializeField]
    public OpType NextType;

    public Sprite[] Imgs;
    SpriteRenderer Rndr;

    public GameObject Wire;
    public Animator[] Wires;
    public bool MultipleWire;

    AudioSource Source;
    public AudioClip ClickSound;
    public AudioClip[] ConnectSounds;

    private void Start()
    {
        Rndr = GetComponent<SpriteRenderer>();
        Source = GetComponent<AudioSource>();
        // If Wire has no Animator of its own, its children's Animators are collected and driven
        // together.
        if (Wire.GetComponent<Animator>() == null)
        {
            Wires = Wire.GetComponentsInChildren<Animator>();
            MultipleWire = true;
        }

        // A receiving Op may not have run Start yet, and Op.Check handles that case.
        Check();
    }

    private void OnMouseDown()
    {
        Out = !Out;
        Source.PlayOneShot(ClickSound);
        Check();
    }

    public void Check() {

        // NextType alone decides between Op and OpSwitch; a button has no door case.
        if (NextOp != null)
        {
            if (NextType == OpType.Op)
            {
                NextOp.GetComponent<Op>().In[Num] = Out;
                NextOp.GetComponent<Op>().Check();
            }
            else
            {
                NextOp.GetComponent<OpSwitch>().In[Num] = Out;
                NextOp.GetComponent<OpSwitch>().Check();
            }
        }

        if (Out)
        {
            Rndr.sprite = Imgs[1];
            if (MultipleWire)
            {
                for (int i = 0; i < Wires.Length; i++)
                {
                    Wires[i].SetBool("Active", true);
                }
            } else
            {
                Wire.GetComponent<Animator>().SetBool("Active", true);
            }
        } else
        {
            Rndr.sprite = Imgs[0];
            if (MultipleWire)
            {
                for (int i = 0; i < Wires.Length; i++)
                {
                    Wires[i].SetBool("Active", false);
                }
            }
            else
            {
                Wire.GetComponent<Animator>().SetBool("Active", false);
            }
        }

        // A click that turns the button on plays both the click sound and a random connect sound.
        if (Out)
        {
            Source.PlayOneShot(ConnectSounds[Random.Range(0, ConnectSounds.Length)]);
        }
    }
}
