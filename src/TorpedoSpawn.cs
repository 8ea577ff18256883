/*
 * Drops torpedoes at height 20 at a random x between -10 and 9, every 0.1 to 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TorpedoSpawn : MonoBehaviour
{
    public GameObject torpedo;
    public float x;
    public float lastx;
    void Start()
    {
        StartCoroutine(Spawn());
    }
    IEnumerator Spawn()
    {
        yield return new WaitForSeconds(UnityEngine.Random.RandomRange( 0.1f,0.2f));
        x = UnityEngine.Random.RandomRange(-10f, 9f);
        if (lastx != x)
        {
            Instantiate(torpedo, new Vector3(x, 20), Quaternion.identity);
            lastx = x;
        }
        else
        {
            Instantiate(torpedo, new Vector3(x + 1, 20), Quaternion.identity);
            lastx = x + 1;
        }
        // Calling Start again launches a new Spawn coroutine, so spawning repeats.
        Start();
    }
}
