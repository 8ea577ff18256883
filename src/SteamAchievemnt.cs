/*
 * Unlocks a Steam achievement by id and stores the stats at once.
 */
using Steamworks;

public static class SteamAchievemnt {

    public static void TriggerAchievement(string id) {
        SteamUserStats.SetAchievement(id);
        SteamUserStats.StoreStats();
    }
}
