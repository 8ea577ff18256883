/*
 * An empty component: its Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadImg : MonoBehaviour {

    void Start()
    {
        
    }
	// Update is called once per frame
	void Update () {
	
	}
}
