/*
 * Copies saved progress between local ObscuredPrefs and JCloudData, but the two public entry
 * points only log that iCloud is unsupported. The private helpers form save/load pairs that mirror
 * each other: save pushes local values to the cloud store and load pulls cloud values into local
 * prefs. Merging never loses progress in either direction. Counters take the larger value, and
 * flags are only ever set and never cleared. Per-team data is keyed by the entries of
 * PlayerUnlocker.IDs, and a team's extra keys are copied only when that team is unlocked on the
 * source side.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public static class ICloudController
{
	/// <summary>
	/// Reassigned from PlayerUnlocker.IDs at the start of each team sync, so it holds that array
	/// rather than a copy made by an earlier call.
	/// </summary>
	static string[] IDs;
    /// <summary>
    /// Writes nothing to JCloudData; the helpers below are not called from here.
    /// </summary>
    public static void SaveProgress()
    {
        Debug.Log("iCloud not supported on this platform");
    }
    public static void LoadProgress()
    {
        Debug.Log("iCloud not supported on this platform");
    }   
    /// <summary>
    /// Pushes each locally unlocked team's flags and its larger badge and touchdown counts to the
    /// cloud store.
    /// </summary>
    static void SaveTeamsData()
    {
        IDs = PlayerUnlocker.IDs;
        for (int i = 0; i < IDs.Length; i++)
        {
            // A team locked locally is skipped entirely, so its boosted flag or badge never
            // reaches the cloud, even if those prefs are set.
            if (ObscuredPrefs.GetBool(IDs[i]))
            {
                // The cloud store holds booleans as int 1, and no save writes 0, so a flag already
                // set in the cloud cannot be cleared from here.
                JCloudData.SetInt(IDs[i], 1);
                if (ObscuredPrefs.GetBool(IDs[i] + "_boosted"))
                {
                    JCloudData.SetInt(IDs[i] + "_boosted", 1);
                }
                if (ObscuredPrefs.GetBool(IDs[i] + "_away_unlocked"))
                {
                    JCloudData.SetInt(IDs[i] + "_away_unlocked", 1);
                }
                // Max merge: with local 3 and cloud 2 the cloud becomes 3; with local 1 and cloud
                // 2 it stays 2.
                if (ObscuredPrefs.GetInt(IDs[i] + "Badge") > JCloudData.GetInt(IDs[i] + "Badge"))
                {
                    JCloudData.SetInt(IDs[i] + "Badge", ObscuredPrefs.GetInt(IDs[i] + "Badge"));
                }
                // This key puts the team ID after a prefix, unlike the suffixed keys above, and
                // LoadTeamsData must build it the same way.
                if (ObscuredPrefs.GetInt("Touchdowns" + IDs[i]) > JCloudData.GetInt("Touchdowns" + IDs[i]))
                {
                    JCloudData.SetInt("Touchdowns" + IDs[i], ObscuredPrefs.GetInt("Touchdowns" + IDs[i]));
                } 
            }
        }
    }
    /// <summary>
    /// Mirror of SaveTeamsData: a team counts as unlocked only when its cloud value is exactly 1,
    /// and any other value is ignored.
    /// </summary>
    static void LoadTeamsData()
    {
        IDs = PlayerUnlocker.IDs;
        for (int i = 0; i < IDs.Length; i++)
        {
            if (JCloudData.GetInt(IDs[i]) == 1)
            {
                // Local flags are only ever set to true here, so loading can unlock but never
                // relock a team.
                ObscuredPrefs.SetBool(IDs[i], true);
                if (JCloudData.GetInt(IDs[i] + "_boosted") == 1)
                {
                    ObscuredPrefs.SetBool(IDs[i] + "_boosted", true);
                }
                if (JCloudData.GetInt(IDs[i] + "_away_unlocked") == 1)
                {
                    ObscuredPrefs.SetBool(IDs[i] + "_away_unlocked", true);
                }
                if (JCloudData.GetInt(IDs[i] + "Badge") > ObscuredPrefs.GetInt(IDs[i] + "Badge"))
                {
                    ObscuredPrefs.SetInt(IDs[i] + "Badge", JCloudData.GetInt(IDs[i] + "Badge"));
                }
                if (JCloudData.GetInt("Touchdowns" + IDs[i]) > ObscuredPrefs.GetInt("Touchdowns" + IDs[i]))
                {
                    ObscuredPrefs.SetInt("Touchdowns" + IDs[i], JCloudData.GetInt("Touchdowns" + IDs[i]));
                } 
            }
        }
    }
	/// <summary>
	/// Raises four cloud counters to the local value when the local one is larger, and copies four
	/// one-way flags.
	/// </summary>
	static void SaveMisc()
	{
        int highScore = ObscuredPrefs.GetInt("HighScore");
        int cloudHighScore = JCloudData.GetInt("HighScore");
        // A strict comparison, so equal values cause no write.
        if (highScore > cloudHighScore)
        {
            JCloudData.SetInt("HighScore", highScore);
        }
        int totalScore = ObscuredPrefs.GetInt("TotalScore");
        int cloudTotalScore = JCloudData.GetInt("TotalScore");
        if (totalScore > cloudTotalScore)
        {
            JCloudData.SetInt("TotalScore", totalScore);
        }
        int gamesPlayed = ObscuredPrefs.GetInt("GamesPlayed");
        int cloudGamesPlayed = JCloudData.GetInt("GamesPlayed");
        if (gamesPlayed > cloudGamesPlayed)
        {
            JCloudData.SetInt("GamesPlayed", gamesPlayed);
        }
        int giftsOpened = ObscuredPrefs.GetInt("GiftsOpened");
        int cloudGiftsOpened = JCloudData.GetInt("GiftsOpened");
        if (giftsOpened > cloudGiftsOpened)
        {
            JCloudData.SetInt("GiftsOpened", giftsOpened);
        }
        if (ObscuredPrefs.GetBool("Rated"))
        {
            JCloudData.SetInt("Rated", 1);
        }
        if (ObscuredPrefs.GetBool("Liked"))
        {
            JCloudData.SetInt("Liked", 1);
        }
        if (ObscuredPrefs.GetBool("AdsRemoved"))
        {
            JCloudData.SetInt("AdsRemoved", 1);
        }
        if (ObscuredPrefs.GetBool("UnlockAll"))
        {
            JCloudData.SetInt("UnlockAll", 1);
        }
    }
    /// <summary>
    /// Mirror of SaveMisc: counters take the cloud value when it is larger, and flags are set
    /// locally only when the cloud holds exactly 1.
    /// </summary>
    static void LoadMisc()
    {
        int highScore = ObscuredPrefs.GetInt("HighScore");
        int cloudHighScore = JCloudData.GetInt("HighScore");
        if (cloudHighScore > highScore)
        {
            ObscuredPrefs.SetInt("HighScore", cloudHighScore);
        }
        int totalScore = ObscuredPrefs.GetInt("TotalScore");
        int cloudTotalScore = JCloudData.GetInt("TotalScore");
        if (cloudTotalScore > totalScore)
        {
            ObscuredPrefs.SetInt("TotalScore", cloudTotalScore);
        }
        int gamesPlayed = ObscuredPrefs.GetInt("GamesPlayed");
        int cloudGamesPlayed = JCloudData.GetInt("GamesPlayed");
        if (cloudGamesPlayed > gamesPlayed)
        {
            ObscuredPrefs.SetInt("GamesPlayed", cloudGamesPlayed);
        }
        int giftsOpened = ObscuredPrefs.GetInt("GiftsOpened");
        int cloudGiftsOpened = JCloudData.GetInt("GiftsOpened");
        if (cloudGiftsOpened > giftsOpened)
        {
            ObscuredPrefs.SetInt("GiftsOpened", cloudGiftsOpened);
        }
        bool rated = ObscuredPrefs.GetBool("Rated");
        int cloudRated = JCloudData.GetInt("Rated");
        // Already-true local flags are left as they are, so this only ever turns a flag on.
        if (!rated && cloudRated == 1)
        {
            ObscuredPrefs.SetBool("Rated", true);
        }
        bool liked = ObscuredPrefs.GetBool("Liked");
        int cloudLiked = JCloudData.GetInt("Liked");
        if (!liked && cloudLiked == 1)
        {
            ObscuredPrefs.SetBool("Liked", true);
        }
        bool adsRemoved = ObscuredPrefs.GetBool("AdsRemoved");
        int cloudAdsRemoved = JCloudData.GetInt("AdsRemoved");
        if (!adsRemoved && cloudAdsRemoved == 1)
        {
            ObscuredPrefs.SetBool("AdsRemoved", true);
        }
        bool unlockAll = ObscuredPrefs.GetBool("UnlockAll");
        int cloudUnlockAll = JCloudData.GetInt("UnlockAll");
        if (!unlockAll && cloudUnlockAll == 1)
        {
            ObscuredPrefs.SetBool("UnlockAll", true);
        }
    }
}
