/*
 * Spawns pref objects from above when Jump is pressed while something is inside this object's
 * trigger, up to 125 of them, and shows the text for key once exactly 100 have been spawned.
 */
using UnityEngine.UI;
using UnityEngine;

public class Sand : MonoBehaviour
{
    public Transform pref;
    public Text txt;
    Vector2 vctr;
    public AudioClip ParticeSound;
    AudioSource source;
    bool r;
    int count;
    public string key;
    // Use this for initialization
    void Start()
    {
        source = GetComponent<AudioSource>();
    }
    void Update()
    {
        if (Input.GetButtonDown("Jump"))
        {
            if (r && count < 125)
            {

                vctr = new Vector2(Random.Range(-5f, 5.0f), 6.2f);
                count++;
                Instantiate(pref, vctr, Quaternion.identity);
            }
        }
        if (count == 100)
        {
            txt.text = LocalizationManager.instance.GetLocalizedValue(key);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // After the player touches it the collider becomes a trigger, which lets the trigger
            // handlers set r, and further contacts no longer reach this sound branch.
            gameObject.GetComponent<Collider2D>().isTrigger = true;
        }
        else
        {
            source.panStereo = Random.Range(-0.145f, 0.145f);
            source.pitch = Random.Range(0.75f, 2.0f);
            source.PlayOneShot(ParticeSound, 1f);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        r = true;
    }
    void OnTriggerExit2D(Collider2D other)
    {
        r = false;
    }
}
