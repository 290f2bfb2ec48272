using UnityEngine;
using System.Collections.Generic;

public static class Achievements {

    private static string ACHIEVEMENT_FILEPATH = "otherData.txt";

    // This dictionary is used to store achievements info.
    static Dictionary<string, float> AchievementList = new Dictionary<string, float>()
    {
        // Completa hoyo
            {"WoodlandFalls", 1},
            {"Journeyman", 1},
            {"SpringWaters", 1},
            {"Meadowland", 1},
            {"TwoPlayers", 1},
            {"ThreePlayers", 1},
            {"FourPlayers", 1},
            {"Bounce", 1},
            {"Windmill", 1},
            {"Castle", 1},
            {"Croc", 1},
            {"FinalHole", 1},
            {"WaterHazard", 1},

            {"Lucky", 100},
            {"NotLucky", 25},
            {"Perfect", 1},
    };

    static bool GetAchievementTotal(string achievementName, ref float total) {
        return AchievementList.TryGetValue(achievementName, out total);
    }

    static float GetAchievementCurrent(string achievementName) {
        if (ES2.Exists(ACHIEVEMENT_FILEPATH + "?tag=" + achievementName))
            return float.Parse(ES2.Load<string> (ACHIEVEMENT_FILEPATH + "?tag=" + achievementName));
        return 0;
    }

    public static void SetAllCurrentAchievements() {
        if (!IsServiceReady())
            return;

        foreach(string key in AchievementList.Keys) {
            SetAchievement(key, 0);
        }
    }

    /**
	 * This method is used to set the written achievement value, and update progress in GameCircle's Achievements section.
     * If achievementName doesn't exist in AchievementList, the method exits. 
	 */
    public static void SetAchievement(string achievementName, float addedValue) {
#if DEBUG
        Debug.Log("Setting achievement: " + achievementName + ", by a value of: " + addedValue);
#endif
        float current = GetAchievementCurrent(achievementName);
        float total = 0;
        bool doUpdate = false;

        if (GetAchievementTotal(achievementName, ref total)) {
#if DEBUG
            Debug.Log("Achievement total: " + total);
#endif
            if (current < total && addedValue >= 0) {
                ES2.Save((current + addedValue).ToString() ,ACHIEVEMENT_FILEPATH + "?tag=" + achievementName);
                doUpdate = true;
            }
        }
        if (doUpdate && IsServiceReady()) 
            UpdateAchievementProgress(achievementName, current, addedValue, total);
    }

    private static bool IsServiceReady() {
        return AGSClient.IsServiceReady();
    }

	private static void UpdateAchievementProgress(string achievementName, float currentValue, float addedValue, float total) {
#if DEBUG
        Debug.Log("Current value: " + currentValue + ", added value: " + addedValue + ", total: " + total);
        Debug.Log("Increasing by: " + Mathf.Clamp(((currentValue + addedValue) / total * 100), 0 ,100));
#endif
        AGSAchievementsClient.UpdateAchievementProgress(achievementName, Mathf.Clamp(((currentValue + addedValue) / total * 100), 0 ,100));
	}
}
