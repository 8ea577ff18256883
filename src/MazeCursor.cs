/*
 * A marker dragged with the mouse. Dragging sets follow, and Update then moves it to the cursor
 * each frame; releasing or leaving the collider clears follow. Touching an Enemy-tagged object
 * starts Kill. Kill sets stop to block further dragging, plays the death sound and shows the Blood
 * sprite. After one second it reloads the first loaded scene by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MazeCursor : MonoBehaviour {

    public bool follow, stop;
    public AudioClip DeathSound;
    public Sprite Blood;

    AudioSource source;

	void Start () {
        source = GetComponent<AudioSource>();
	}

    private void OnMouseDrag()
    {
        if (!stop)
        {
            follow = true; 
        }
    }

    private void OnMouseUp()
    {
        follow = false;
    }

    private void OnMouseExit()
    {
        follow = false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Enemy")
        {
            StartCoroutine(Kill());
        }
    }

    IEnumerator Kill ()
    {
        stop = true;
        follow = false;
        source.PlayOneShot(DeathSound);
        GetComponent<SpriteRenderer>().sprite = Blood;

        yield return new WaitForSeconds(1f);

        SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }

    void Update () {
		
        if (follow)
        {
            Vector3 mousePosition = Input.mousePosition;
            // The z value sets the depth used for the conversion, so the marker lands 10 units in
            // front of the main camera.
            mousePosition.z = 10f;
            transform.position = Camera.main.ScreenToWorldPoint(mousePosition);
        }
	}
}
