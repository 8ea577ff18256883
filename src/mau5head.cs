/*
 * A pickup that reacts to a collider named "Player", matched by name rather than tag. It activates
 * that object's child called "mau5head", plays PickSound and destroys itself.
 */
using UnityEngine;

public class mau5head : MonoBehaviour
{

    public AudioClip PickSound;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "Player")
        {
            col.transform.Find("mau5head").gameObject.SetActive(true);
            // The sound plays on the parent's AudioSource, so it keeps playing after this object
            // is destroyed.
            transform.parent.gameObject.GetComponent<AudioSource>().PlayOneShot(PickSound, 1f);
            Destroy(gameObject);
        }
    }
}
