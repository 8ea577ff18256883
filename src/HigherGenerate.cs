/*
 * Activates one random map. On Jump, the object rises and speeds up by 0.5 every quarter second
 * until speed reaches 3.5 or the object passes the destination height; above that height, speed
 * drops to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HigherGenerate : MonoBehaviour
{
    public GameObject[] maps;
    public Vector3 destination;
    float speed = 1.5f;
    bool _jump;
    public Text _text;

    void Start()
    {
        int g = Random.Range(0, maps.Length);
        maps[g].SetActive(true);
    }

    void Update()
    {
        if (_jump)
        {
            transform.Translate(Vector3.up * Time.deltaTime * speed);
        }
        if (transform.position.y > destination.y)
        {
            speed = 0;
        }
        if (Input.GetButtonDown("Jump"))
        {
            _jump = true;
            _text.gameObject.SetActive(false);
            StartCoroutine("Increase");
        }

    }

    IEnumerator Increase()
    {
        yield return new WaitForSeconds(0.25f);
        // Starting from 1.5, four steps reach 3.5 and end the ramp. Each further Jump press starts
        // another ramp alongside the first.
        if (speed < 3.5)
        {
            if (transform.position.y < destination.y)
            {
                speed += 0.5f;
                StartCoroutine("Increase");
            }
        }
    }
}
