/*
 * On Awake, destroys the objects named MusicManager and Snowfall, so neither stays in the scene
 * where this runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeleteMusic : MonoBehaviour {

    bool Sleep;
    GameObject music;
    GameObject snow;
	void Awake () {


        music = GameObject.Find("MusicManager");
        snow = GameObject.Find("Snowfall");
        Destroy(music);
        Destroy(snow);
        }
}
