/*
 * Holds a serialized list of FType values; its Start and Update do nothing.
 */
using UnityEngine;

public class OpCheck : MonoBehaviour {

    public FType[] Fns;

    void Start () {
		
	}
	
	void Update () {
		
	}
}
