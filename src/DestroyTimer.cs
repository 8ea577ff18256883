/*
 * Destroys its object after a random delay between MinTime and MaxTime seconds, chosen once at
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyTimer : MonoBehaviour {
    public float MinTime;
    public float MaxTime;

    // Use this for initialization
    void Start () {
        StartCoroutine(Destroy());
	}
	
    IEnumerator Destroy()
    {
        yield return new WaitForSeconds(Random.Range(MinTime, MaxTime));
        Destroy(this.gameObject);
    }
}
