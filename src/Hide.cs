/*
 * When the application pauses, opens the door, deactivates every listed player object, destroys
 * the hint text and disables this component.
 */
using UnityEngine;

public class Hide : MonoBehaviour
{
    public Door door;
    public GameObject[] pl;
    public GameObject Text;
    bool Used;

    void Start()
    {
    }

    void OnApplicationPause()
    {
        door.Open();
        for (int i = 0; i < pl.Length; i++)
        {
            pl[i].gameObject.SetActive(false);
        }
        Destroy(Text);
        this.enabled = false;
    }
}
