/*
 * On Start, keeps normal alive across scene loads and activates it when neither MusicManager nor
 * MusicPlaylist exists. It then makes track the clip of the manager and the first entry of the
 * playlist that exist.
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
        if (manager != null)
            manager.GetComponent<AudioSource>().clip = track;
        if (playlist != null)
            playlist.GetComponent<MusicPlaylist>().MusicList[0] = track;
    }
}
