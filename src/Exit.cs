/*
 * Goodbye quits the running player; in the editor the call has no effect.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
    public void Goodbye()
    {
        Application.Quit();
    }
}
