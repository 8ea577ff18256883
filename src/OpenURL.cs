/*
 * Opens the configured url through the platform when Load is called.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour {

    public string url;

    public void Load() {
        Application.OpenURL(url);
    }
}
