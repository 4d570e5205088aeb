// Stand-in for Steamworks.NET and the Steam client: called members, and Post (a client event).
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public struct GameOverlayActivated_t { public byte m_bActive; }

    public static class SteamAPI
    {
        public static bool clientRunning = true;
        internal static List<Action<object>> callbacks = new();
        private static List<object> posted = new();
        public static bool Init() { callbacks = new(); posted = new(); return clientRunning; }
        public static void Post(object callback) => posted.Add(callback);
        public static void RunCallbacks() { var events = posted; posted = new(); events.ForEach(e => callbacks.ForEach(dispatch => dispatch(e))); }
    }

    public class Callback<T>
    {
        public delegate void DispatchDelegate(T param);
        public static Callback<T> Create(DispatchDelegate func) { SteamAPI.callbacks.Add(e => { if (e is T param) { func(param); } }); return new(); }
    }

    public static class SteamUserStats
    {
        private static HashSet<string> achieved = new();
        public static HashSet<string> stored = new();
        /// <summary>
        /// Any name counts as an achievement here and every call returns true; the Steam API
        /// returns false for an achievement name the app does not define.
        /// </summary>
        public static bool GetAchievement(string name, out bool isAchieved) { isAchieved = achieved.Contains(name); return true; }
        public static bool SetAchievement(string name) => achieved.Add(name) || true;
        public static bool ClearAchievement(string name) => achieved.Remove(name) || true;
        public static bool StoreStats() { stored = new(achieved); return true; }
    }
}
