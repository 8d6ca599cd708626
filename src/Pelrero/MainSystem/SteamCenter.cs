/*
 * Wraps Steamworks calls for the game: it logs the signed-in persona name, unlocks a single
 * achievement, and pushes to Steam every achievement that the game's own records mark as unlocked.
 * Both achievement methods end with StoreStats, so their changes get uploaded.
 */
using System;
using Steamworks;
using UnityEngine;
using Utility.SettingSystem;
using Pelrero.AchievementSystem;

namespace Pelrero.MainSystem
{
    public class SteamCenter
    {
        public static bool TryLogPlayerName()
        {
            // Any exception from Steam is logged and returned as false instead of propagating. A
            // SteamManager that is not initialized also yields false.
            try
            {
                if (SteamManager.Initialized == false)
                    return false;
                string playerName = SteamFriends.GetPersonaName();
                Debug.Log($"当前玩家: {playerName}");
                return true;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
        }

        public static void Achievement_UnlockAndStore(string settingKey)
        {
            SteamUserStats.SetAchievement(settingKey);
            SteamUserStats.StoreStats();
        }

        /// <summary>
        /// Only sets achievements and never clears them. Achievements that are locked locally but
        /// already set on Steam stay set, and one StoreStats call follows the loop.
        /// </summary>
        public static void Achievement_Sync()
        {
            var settings = SettingCenter.GetSettings<AchievementSetting>();
            foreach (var setting in settings)
            {
                if (Main.Game.Achievements.IsUnlocked(setting.Key))
                {
                    Debug.Log("同步成就: " + setting.ShowName);
                    SteamUserStats.SetAchievement(setting.Key);
                }
            }
            SteamUserStats.StoreStats();
        }
    }
}
