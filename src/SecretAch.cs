/*
 * At start, passes ACH_FIRST_SECRET to SteamAchievemnt.TriggerAchievement when the saved secret
 * string has 10 characters and is not all zeros.
 */
using UnityEngine;

public class SecretAch : MonoBehaviour {

    // Use this for initialization
    void Start () {
        string current = PlayerPrefs.GetString("secret");
        if (current != "0000000000" && current.Length == 10)
        {
            SteamAchievemnt.TriggerAchievement("ACH_FIRST_SECRET");
        }
	}
}
