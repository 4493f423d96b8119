using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Keeps player progress and cloud storage in step. The merge rule is that numbers keep the larger
/// value and flags only ever turn on, so neither side loses progress.
/// </summary>
public static class ICloudController
{
	static string[] IDs;
    /// <summary>
    /// Only logs on this platform and writes nothing to cloud storage.
    /// </summary>
    public static void SaveProgress()
    {
        Debug.Log("iCloud not supported on this platform");
    }
    /// <summary>
    /// Only logs on this platform and reads nothing from cloud storage.
    /// </summary>
    public static void LoadProgress()
    {
        Debug.Log("iCloud not supported on this platform");
    }   
    /// <summary>
    /// Only teams unlocked locally are written. Key names here must match LoadTeamsData exactly,
    /// because suffixes such as "_boosted" and "Badge" are appended to the ID and "Touchdowns" is
    /// prefixed to it.
    /// </summary>
    static void SaveTeamsData()
    {
        IDs = PlayerUnlocker.IDs;
        for (int i = 0; i < IDs.Length; i++)
        {
            // A locked local team writes nothing, so a team unlocked in the cloud stays unlocked
            // there.
            if (ObscuredPrefs.GetBool(IDs[i]))
            {
                JCloudData.SetInt(IDs[i], 1);
                if (ObscuredPrefs.GetBool(IDs[i] + "_boosted"))
                {
                    JCloudData.SetInt(IDs[i] + "_boosted", 1);
                }
                if (ObscuredPrefs.GetBool(IDs[i] + "_away_unlocked"))
                {
                    JCloudData.SetInt(IDs[i] + "_away_unlocked", 1);
                }
                // Keeps the larger value. With a local badge of 2 and a cloud badge of 3, the
                // cloud keeps 3.
                if (ObscuredPrefs.GetInt(IDs[i] + "Badge") > JCloudData.GetInt(IDs[i] + "Badge"))
                {
                    JCloudData.SetInt(IDs[i] + "Badge", ObscuredPrefs.GetInt(IDs[i] + "Badge"));
                }
                if (ObscuredPrefs.GetInt("Touchdowns" + IDs[i]) > JCloudData.GetInt("Touchdowns" + IDs[i]))
                {
                    JCloudData.SetInt("Touchdowns" + IDs[i], ObscuredPrefs.GetInt("Touchdowns" + IDs[i]));
                } 
            }
        }
    }
    /// <summary>
    /// Mirror of SaveTeamsData. A team is restored only when its cloud value is exactly 1, and
    /// local flags are set true but never cleared.
    /// </summary>
    static void LoadTeamsData()
    {
        IDs = PlayerUnlocker.IDs;
        for (int i = 0; i < IDs.Length; i++)
        {
            if (JCloudData.GetInt(IDs[i]) == 1)
            {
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
	/// Counters are pushed only when the local value is larger. Flags are pushed only when true, so
	/// a cloud flag is never reset to 0.
	/// </summary>
	static void SaveMisc()
	{
        int y = ObscuredPrefs.GetInt("HighScore");
        int z = JCloudData.GetInt("HighScore");
        if (y > z)
        {
            JCloudData.SetInt("HighScore", y);
        }
        int a = ObscuredPrefs.GetInt("TotalScore");
        int b = JCloudData.GetInt("TotalScore");
        if (a > b)
        {
            JCloudData.SetInt("TotalScore", a);
        }
        int c = ObscuredPrefs.GetInt("GamesPlayed");
        int d = JCloudData.GetInt("GamesPlayed");
        if (c > d)
        {
            JCloudData.SetInt("GamesPlayed", c);
        }
        int e = ObscuredPrefs.GetInt("GiftsOpened");
        int f = JCloudData.GetInt("GiftsOpened");
        if (e > f)
        {
            JCloudData.SetInt("GiftsOpened", e);
        }
        bool g = ObscuredPrefs.GetBool("Rated");
        int h = JCloudData.GetInt("Rated");
        if (g)
        {
            JCloudData.SetInt("Rated", 1);
        }
        bool i = ObscuredPrefs.GetBool("Liked");
        int j = JCloudData.GetInt("Liked");
        if (i)
        {
            JCloudData.SetInt("Liked", 1);
        }
        bool k = ObscuredPrefs.GetBool("AdsRemoved");
        int l = JCloudData.GetInt("AdsRemoved");
        if (k)
        {
            JCloudData.SetInt("AdsRemoved", 1);
        }
        bool m = ObscuredPrefs.GetBool("UnlockAll");
        int n = JCloudData.GetInt("UnlockAll");
        if (m)
        {
            JCloudData.SetInt("UnlockAll", 1);
        }
    }
    /// <summary>
    /// Counters take the cloud value only when it is larger. With a local HighScore of 120 and a
    /// cloud HighScore of 90, the local value stays 120.
    /// </summary>
    static void LoadMisc()
    {
        int y = ObscuredPrefs.GetInt("HighScore");
        int z = JCloudData.GetInt("HighScore");
        if (z > y)
        {
            ObscuredPrefs.SetInt("HighScore", z);
        }
        int a = ObscuredPrefs.GetInt("TotalScore");
        int b = JCloudData.GetInt("TotalScore");
        if (b > a)
        {
            ObscuredPrefs.SetInt("TotalScore", b);
        }
        int c = ObscuredPrefs.GetInt("GamesPlayed");
        int d = JCloudData.GetInt("GamesPlayed");
        if (d > c)
        {
            ObscuredPrefs.SetInt("GamesPlayed", d);
        }
        int e = ObscuredPrefs.GetInt("GiftsOpened");
        int f = JCloudData.GetInt("GiftsOpened");
        if (f > e)
        {
            ObscuredPrefs.SetInt("GiftsOpened", f);
        }
        bool g = ObscuredPrefs.GetBool("Rated");
        int h = JCloudData.GetInt("Rated");
        // Only sets the flag when it is off locally and the cloud holds exactly 1.
        if (!g && h == 1)
        {
            ObscuredPrefs.SetBool("Rated", true);
        }
        bool i = ObscuredPrefs.GetBool("Liked");
        int j = JCloudData.GetInt("Liked");
        if (!i && j == 1)
        {
            ObscuredPrefs.SetBool("Liked", true);
        }
        bool k = ObscuredPrefs.GetBool("AdsRemoved");
        int l = JCloudData.GetInt("AdsRemoved");
        if (!k && l == 1)
        {
            ObscuredPrefs.SetBool("AdsRemoved", true);
        }
        bool m = ObscuredPrefs.GetBool("UnlockAll");
        int n = JCloudData.GetInt("UnlockAll");
        if (!m && n == 1)
        {
            ObscuredPrefs.SetBool("UnlockAll", true);
        }
    }
}
