using UnityEngine;

public class DisableArrows : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {

        }
	}
}
