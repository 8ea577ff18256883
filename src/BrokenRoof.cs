/*
 * A roof that the airborne player breaks with ten hits. Hits one to nine each play a clip and sink
 * the roof further. The tenth frees the roof to fall, unmutes the ceiling sounds and destroys the
 * Bad objects. Meanwhile, a coroutine chain drops a Pref particle every one to four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BrokenRoof : MonoBehaviour
{
    public Transform Pref;
    public Transform Roof;
    public GameObject[] Bad;
    public GameObject[] Celling;
    public Text txt;
    public AudioClip[] RoofSounds;
    public AudioClip ParticeSound;

    private AudioSource source;
    private AudioSource source2;
    private bool r;
    public int count;
    void Start()
    {
        source = GetComponent<AudioSource>();
        source2 = transform.Find("Audio Source").GetComponent<AudioSource>();
        StartCoroutine(Particles());
        for (int i = 0; i < Celling.Length; i++)
        {
            Celling[i].GetComponent<AudioSource>().mute = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Trigger events still reach disabled scripts, so the enabled check stops hits after the
        // collapse.
        if (enabled && col.tag == "Player" && !col.GetComponent<UnityStandardAssets._2D.PlatformerCharacter2D>().m_Grounded)
        {
            Hit();
        }
    }
    IEnumerator Particles()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(1, 5));
        Instantiate(Pref, new Vector2(UnityEngine.Random.Range(-4f, 4f), 6.2f), Quaternion.identity);
        source2.panStereo = UnityEngine.Random.Range(-0.145f, 0.145f);
        source2.pitch = UnityEngine.Random.Range(0.75f, 2f);
        source2.PlayOneShot(ParticeSound, 1f);
        // Each wait starts a fresh coroutine, and StopAllCoroutines in Hit ends the chain.
        StartCoroutine(Particles());
    }
    public void Hit()
    {
        count++;
        if (count != 10)
        {
            source.PlayOneShot(RoofSounds[count - 1]);
            // Hit n lowers the roof by n × 0.01, so nine hits sink it 0.45 in total. RoofSounds
            // needs ten clips, with the last one used for the fall.
            Roof.Translate(0, count * -0.01f, 0);
        }
        else
        {
            Roof.Translate(0, count * -0.005f, 0);
            Roof.Rotate(0, 0, 1);
            Roof.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            for (int i = 0; i < Celling.Length; i++)
            {
                Celling[i].GetComponent<AudioSource>().mute = false;
            }
            for (int i = 0; i < Bad.Length; i++)
            {
                Destroy(Bad[i]);
            }
            source.PlayOneShot(RoofSounds[9]);
            StopAllCoroutines();
            enabled = false;
        }
    }
}
