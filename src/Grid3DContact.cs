/*
 * Scores trigger hits on colliders named g plus a number. A Stuff-tagged one whose number fits the
 * next step is recoloured, renamed and advances prev; any other g collider plays a fail sound,
 * lets this body fall straight down under physics and is destroyed.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Grid3DContact : MonoBehaviour
{
    public Color Colr;
    public AudioSource Source;
    public AudioClip[] CorrectSounds;
    public AudioClip[] FailSounds;
    void Start()
    {
        Colr = PlayerPrefsX.GetColor("Col1");
    }

    public int current;
    public int prev = -1;
    void OnTriggerEnter(Collider col)
    {
        if (col.name.StartsWith("g"))
        {
            int.TryParse(col.name.Substring(1, col.name.Length - 1), out current);
            // Three numbers share each step: prev starts at -1, so g0 to g2 match first, and g4
            // gives 4 / 3 - 1 = 0, matching the second step.
            if (col.tag == "Stuff" && current / 3 - 1 == prev)
            {
                col.GetComponent<MeshRenderer>().materials[0].SetColor("_Color", Colr);
                col.name = "Used " + Random.Range(1, 99);
                Source.PlayOneShot(CorrectSounds[Random.Range(0,CorrectSounds.Length)]);
                prev++;
            }
            else
            {
                Source.PlayOneShot(FailSounds[Random.Range(0,FailSounds.Length)]);
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX |
                                                        RigidbodyConstraints.FreezePositionZ;
                GetComponent<Rigidbody>().isKinematic = false;
                GetComponent<CharacterController>().enabled = false;
                Destroy(col.gameObject);
            }
        }
    }
}
