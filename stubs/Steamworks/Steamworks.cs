// Stand-in for Steamworks.NET (the Steam client API), written from this game's callers.
// The Steam client is not running here: SteamManager reports it is not initialised, and what the game stores
// through SteamUserStats (achievements) is kept in memory so that a run can read it back.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamManager
    {
        public static bool Initialized => false;
    }

    public static class SteamFriends
    {
        public static string GetPersonaName() => Environment.UserName;
    }

    public static class SteamUserStats
    {
        static readonly HashSet<string> achievements = new HashSet<string>();

        public static bool SetAchievement(string name)
        {
            achievements.Add(name);
            return true;
        }

        public static bool StoreStats() => true;

        public static bool GetAchievement(string name, out bool achieved)
        {
            achieved = achievements.Contains(name);
            return true;
        }
    }

    public struct AppId_t
    {
        public uint m_AppId;
        public AppId_t(uint value) { m_AppId = value; }
    }

    public struct CSteamID
    {
    }

    public enum EResult
    {
    }

    [AttributeUsage(AttributeTargets.Struct)]
    public class CallbackIdentityAttribute : Attribute
    {
        public int Identity { get; }
        public CallbackIdentityAttribute(int callbackNum) { Identity = callbackNum; }
    }
}
