/*
 * Reads, unlocks and clears Steam achievements by ID, and switches itself off when Steam did not
 * initialize. Each public method first reads the achievement's unlocked state into a shared flag,
 * then acts on that flag.
 */
using UnityEngine;
using Steamworks;

public class SteamAchievements : MonoBehaviour {
        private int iconInt = -1;
        public Texture2D texture_steamNoConnection;
	private uint icon_width;
	private uint icon_height;
        private bool unlockTest;

        private Button_Press activeButton;
        private const int maxAchievements = 50;

        private void Awake() {
            if(!SteamManager.Initialized) { 
                this.enabled = false;
            }
            return;
        }

        private void TestSteamAchievement(string ID) {
            // The unlocked state is written into the shared field that each caller reads right
            // after this call.
            SteamUserStats.GetAchievement(ID, out unlockTest);
            return;
        }

        public void DEBUG_LockAchievements(string ID) {
            TestSteamAchievement(ID);
            if(unlockTest) {
                SteamUserStats.ClearAchievement(ID);
            }
            return;
        }
        public void UnlockSteamAchievement(string ID) {
            TestSteamAchievement(ID);
            // Already unlocked achievements are skipped, so repeated calls don't store stats
            // again.
            if(!unlockTest) {
                SteamUserStats.SetAchievement(ID);
                // StoreStats sends the newly set achievement to Steam.
                SteamUserStats.StoreStats();
            }
            return;
        }

        public bool GetSteamAchievementsStatus(string ID) {
            TestSteamAchievement(ID);
            return unlockTest;
        }
}
