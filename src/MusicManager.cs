using System.Linq;
using UnityEngine;

public class MusicManager : MonoBehaviour {

    public static MusicManager Instance;
    public RepeatMode repeatMode = RepeatMode.Playlist;

    private AudioSource source;
    private MusicPlaylist playlist;
    private int track;

    // Use this for initialization
    void Awake () {
        if (Instance != null && Instance != this) {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        source = GetComponent<AudioSource>();
    }

    public void ChangePlaylist(MusicPlaylist newPlaylist) {
        // The same music handed over again keeps playing.
        bool same = playlist && playlist.MusicList.SequenceEqual(newPlaylist.MusicList);
        playlist = newPlaylist;
        if (!same) {
            track = 0;
            Play();
        }
    }

    void Play() {
        if (playlist && playlist.MusicList.Length > 0) {
            source.clip = playlist.MusicList[track];
            source.Play();
        }
    }

    // Update is called once per frame
    void Update () {
        // A paused clip keeps its time; a clip that has ended is back at 0.
        if (!playlist || source.isPlaying || source.time > 0) {
            return;
        }

        if (repeatMode == RepeatMode.Playlist) {
            track = (track + 1) % playlist.MusicList.Length;
            Play();
        } else if (repeatMode == RepeatMode.Track) {
            Play();
        } else {
            playlist = null;
        }
    }
}
