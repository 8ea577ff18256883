/*
 * A clickable target that steps through its sprites every half second. Clicking it adds a point on
 * the ClickerSpawner, which lives on the "Audio Source" object. Letting it run out removes a
 * point.
 */
using UnityEngine;

public class CircleClick : MonoBehaviour {
    GameObject _cam;
    public Sprite[] sprites;
    AudioSource Source;
    public AudioClip ClickSound;
    /// <summary>
    /// i starts at 4 and indexes sprites downward, so sprites needs at least five entries.
    /// </summary>
    int i = 4;
    // Use this for initialization
    void Start () {
        Source = GameObject.Find("Audio Source").GetComponent<AudioSource>();
        _cam = GameObject.Find("Audio Source");
        InvokeRepeating("Second", 0.01f, 0.5f);
    }

    void Update()
    {

    }

    void OnMouseDown()
    {
        _cam.GetComponent<ClickerSpawner>().Plus();
        // The target's x position feeds stereo pan, so the sound follows where the target was.
        Source.panStereo = transform.position.x;
        Source.pitch = Random.Range(0.95f, 1.05f);
        Source.PlayOneShot(ClickSound,1.0f);
        Destroy(this.gameObject);
    }

    void Second()
    {
        // The sprite is set to sprites[0] when i is 0. The next tick sees that sprite and expires
        // the target.
        if (this.gameObject.GetComponent<SpriteRenderer>().sprite != sprites[0])
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[i];
            if (i == 2)
            {
                // The child "Circle" is removed once sprites[2] is shown.
                Destroy(this.gameObject.transform.Find("Circle").gameObject);
            }
            i--;
        }else
        {
            _cam.GetComponent<ClickerSpawner>().Minus();
            Destroy(this.gameObject);
        }
    }
}
