/*
 * On start, grants the completion achievement, plus a no-deaths achievement when the stored death
 * count is zero.
 */
using UnityEngine;

public class FianlAchiev : MonoBehaviour
{
    void Start()
    {
        SteamAchievemnt.TriggerAchievement("ACH_COMPLETE");
        if (PlayerPrefs.GetInt("deaths") == 0)
            SteamAchievemnt.TriggerAchievement("ACH_NO_DEATHS");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
