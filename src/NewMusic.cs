/*
 * On Start, keeps normal alive across scene loads and activates it when neither MusicManager nor
 * MusicPlaylist exists. It then makes track the manager's clip and the first entry in the
 * playlist.
 */
using UnityEngine;

public class NewMusic : MonoBehaviour {

    GameObject manager;
    GameObject playlist;
    public AudioClip track;
    public GameObject normal;
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(normal);
        manager = GameObject.Find("MusicManager");
        playlist = GameObject.Find("MusicPlaylist");
        if(manager == null && playlist == null)
        {
            normal.SetActive(true);
        }
        manager.GetComponent<AudioSource>().clip = track;
        playlist.GetComponent<MusicPlaylist>().MusicList[0] = track;
    }
}
