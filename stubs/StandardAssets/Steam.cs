// Stand-in for Steam's achievement service (Steam can't be had here; not its code): it records the
// achievements set in this run so the host can read them back.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly HashSet<string> unlocked = new HashSet<string>();
        public static bool SetAchievement(string name) { unlocked.Add(name); return true; }
        public static bool GetAchievement(string name, out bool achieved) { achieved = unlocked.Contains(name); return true; }
        public static bool StoreStats() { return true; }
        public static bool ResetAllStats(bool achievementsToo) { unlocked.Clear(); return true; }
    }
}
