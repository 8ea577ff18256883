/*
 * Shows a prompt while a collider is inside the trigger. When E is pressed there, it hides the
 * prompt, enables the Loader and Animator, and disables itself so it runs only once.
 */
using UnityEngine;
public class Last : MonoBehaviour
{
    public GameObject text;
    public Loader scrpt1;
    public Animator scrpt2;
    private bool inZone;

    private void OnTriggerEnter2D(Collider2D other)
    {
        text.gameObject.SetActive(true);
        inZone = true;
        // Any collider entering counts, not only the player.
        if (Input.GetKeyDown(KeyCode.E))
        {
            Teleport();
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            Teleport();
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        text.SetActive(false);
        inZone = false;
    }

    // Key presses come once a frame, between physics steps, so Update catches those that
    // OnTriggerStay2D misses.
    private void Update()
    {
        if (inZone && Input.GetKeyDown(KeyCode.E))
        {
            Teleport();
        }
    }

    private void Teleport()
    {
        text.SetActive(false);
        scrpt1.enabled = true;
        scrpt2.enabled = true;
        this.enabled = false;
    }
}
