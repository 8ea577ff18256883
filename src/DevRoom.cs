/*
 * Uses the DevRoom pref to persist the unlock: Start then opens the door, disables Preview and
 * sets the camera's maxX to 20; Unlock saves the pref, sets maxX and triggers the achievement.
 */
using UnityEngine;

public class DevRoom : MonoBehaviour {
    Door door;
    void Start()
    {
        door = FindObjectOfType<Door>();
        if(PlayerPrefsX.GetBool("DevRoom"))
        {
            door.Open();
            gameObject.GetComponent<Preview>().enabled = false;
            gameObject.GetComponent<LabCamera>().maxX = 20;
        }
    }
    public void Unlock()
    {
        PlayerPrefsX.SetBool("DevRoom", true);
        gameObject.GetComponent<LabCamera>().maxX = 20;
        SteamAchievemnt.TriggerAchievement("ACH_PIXEL_ERROR_ROOM");
    }
}
