/*
 * Lets the player dig out a block by holding the left mouse button on it for one second. A click
 * starts a timed coroutine, and hovering with the button held sets MainCraft's shared digging
 * flag. Any release clears the flag and stops the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CraftBlock : MonoBehaviour
{
    private CursorCraft cursor;
    private MainCraft main;

    void Start()
    {
        cursor = FindObjectOfType<CursorCraft>();
        main = FindObjectOfType<MainCraft>();
    }

    void OnMouseDown()
    {
        StartCoroutine("Dig");
    }

    void OnMouseOver()
    {
        if (Input.GetMouseButton(0))
        {
            main.digging = true;
        }
    }

    IEnumerator Dig()
    {
        cursor.transform.Find("Destroy").gameObject.SetActive(true);
        main.source.pitch = 1f;
        main.source.PlayOneShot(main.DigSound, 1f);
        yield return new WaitForSeconds(1f);
        cursor.transform.Find("Destroy").gameObject.SetActive(false);
        main.source.Stop();
        // The block is counted only if no release cleared the shared flag during the one-second
        // wait.
        if (main.digging)
        {
            main.Add();
            Destroy(gameObject);
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            cursor.transform.Find("Destroy").gameObject.SetActive(false);
            main.digging = false;
            main.source.Stop();
            StopCoroutine("Dig");
        }
    }
}
