/*
 * Holds one scene's music clips and hands them to MusicManager on Awake when ActivateOnAwake is
 * set. It then survives scene loads and destroys every other playlist whose GameObject name
 * differs from its own.
 */
using UnityEngine;

public class MusicPlaylist : MonoBehaviour
{
    public bool ActivateOnAwake = true;
    public AudioClip[] MusicList;

    void Awake()
    {
        if (ActivateOnAwake && MusicManager.Instance)
            MusicManager.Instance.ChangePlaylist(this);

    }
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        MusicPlaylist[] objs = FindObjectsOfType<MusicPlaylist> ();
        
        for (int i = 0; i < objs.Length; i++) {
            if (objs [i].name != this.name) {
                Destroy (objs [i].gameObject);
            }
        }
    }
}
