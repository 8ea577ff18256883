/*
 * Makes a platform blink in and out: after each interval its collider and sprite turn off, after
 * another interval they turn back on, and the coroutine restarts itself to repeat indefinitely.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrunkPlatform : MonoBehaviour
{
    public float _time;

    void Start()
    {
        StartCoroutine(Wait());
    }

    void Update()
    {
        
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(_time);
        gameObject.GetComponent<Collider2D>().enabled = false;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(_time);
        gameObject.GetComponent<Collider2D>().enabled = true;
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(Wait());
    }
}
