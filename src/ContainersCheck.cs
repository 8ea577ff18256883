/*
 * Opens the door once every listed Container reports done; Container calls Check, and on success
 * this component disables itself. Start also shows and unlocks the cursor.
 */
using UnityEngine;

public class ContainersCheck : MonoBehaviour {
    public Container[] containers;
    private Door door;

	// Use this for initialization
	void Start () {
        door = FindObjectOfType<Door>();
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Check()
    {
        if(BoolCheck())
        {
            door.Open();
            enabled = false;
        }
    }

    /// <summary>
    /// An empty containers array passes.
    /// </summary>
    bool BoolCheck()
    {
        for(int i = 0; i < containers.Length; i++)
        {
            if (!containers[i].done)
                return false;
        }
        return true;
    }

}
