/*
 * Trigger with three roles chosen by obs: an Enter portal sends the player into flashback f, an
 * Exit portal returns them home at vctr, and a Lever shows a prompt and, when E is pressed during
 * overlap, counts once toward the door through the Flashbacks on the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class Obj : MonoBehaviour
{
    public enum Objects { Enter, Exit, Lever };
    public Objects obs;
    public int f;
    public Vector2 vctr;
    public AudioClip click;
    public Text text;

    private bool used = false;
    private GameObject _cam;

    void Start()
    {
        // Flashbacks is fetched from this tagged camera on each use.
        _cam = GameObject.FindWithTag("MainCamera");
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (obs == Objects.Enter)
            {
                _cam.gameObject.GetComponent<Flashbacks>().Flashback(f);
            }
            else if (obs == Objects.Exit)
            {
                _cam.gameObject.GetComponent<Flashbacks>().Home(vctr);
            }

            else if (obs == Objects.Lever)
            {
                if (!used)
                    text.gameObject.SetActive(true);
            }
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (obs == Objects.Lever && other.gameObject.tag == "Player")
        {
            // GetKeyDown is true only on the frame of the press, and used keeps each lever from
            // counting twice.
            if (Input.GetKeyDown(KeyCode.E) && !used)
            {
                text.gameObject.SetActive(false);
                _cam.gameObject.GetComponent<Flashbacks>().Key();
                used = true;
                gameObject.GetComponent<SpriteRenderer>().flipX = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (obs == Objects.Lever && other.gameObject.tag == "Player")
        {
            text.gameObject.SetActive(false);
        }
    }
}
