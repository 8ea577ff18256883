/*
 * Generates an eight-note tune that uses one random bracketed index from 0 to 4 and shows it. Once
 * the played text contains the tune, it opens the door, granting the achievement only if the sheet
 * object was never enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class PianoMain : MonoBehaviour
{
    public string[] keys;

    public string generated;
    public string played;

    public Text txt;
    public Door door;

    void Start()
    {
        int key = Random.Range(0, 5);
        for (int i = 0; i < 8; i++)
        {
            generated += keys[Random.Range(0, keys.Length)] + "[" + key + "]-";
        }

        txt.text = generated;
    }

    public void Check()
    {
        if (played.Contains(generated))
        {
            door.Open();
            if (!Sheet.Used)
                SteamAchievemnt.TriggerAchievement("ACH_MOZART");
            enabled = false;
        }

        // Resets the long history; a tune that straddles the reset has to be played again.
        if (played.Length > 1024)
        {
            played = "-";
        }
    }

    public SheetCheck Sheet;
}
