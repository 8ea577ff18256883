using UnityEngine;

public class EnableOnSpace : MonoBehaviour {
    public GameObject obj;
    // Update is called once per frame
    void Update () {
        if (Input.anyKeyDown)
        {
            obj.SetActive(true);
            this.enabled = false;
        }
    }
}
