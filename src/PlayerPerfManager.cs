/*
 * Holds the PlayerPrefs key names and thin get and set wrappers around PlayerPrefs. The getters
 * return 1 for unset ints and 1.0 for unset floats, so fresh installs start at level 1, mode 1 and
 * full volume.
 */
using UnityEngine;

public class PlayerPerfManager : Singleton<PlayerPerfManager>
{
    /// <summary>
    /// Some keys are built by appending text, e.g. KeyScore plus "1" or KeyLevelGameMax plus the
    /// mode number.
    /// </summary>
    public static string KeyCurrentLevel = "KeyCurrentLevel";
    public static string KeyScore = "KeyScore";
    public static string KeyGameCategory = "keyGameCategory";
    public static string KeyLevelGameMax = "KeyLevelGameMax";

    public static string KeyMusicVolume = "KeyMusicVolume";

    public static string KeyUnlockGame1StarLevel = "KeyUnlockGame1StarLevel";
    public static string KeyVocabGame1Select = "KeyVocabGame1Select";

    public static string KeyCurrentSelectGame = "KeyCurrentSelectGame";


    public static string KeyDateRewardVocabCategory = "KeyDateRewardVocabCategory";
    public static string KeyCountAdsMod = "KeyCountAdsMod";
    public static string KeyCountAdsNext = "KeyCountAdsNext";

    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any key never written reads as 1, not 0.
    /// </summary>
    public int getInt(string key)
    {
        return PlayerPrefs.GetInt(key, 1);
    }

    /// <summary>
    /// Returns the stored string, or an empty string when PlayerPrefs gives back null.
    /// </summary>
    public string getString(string key)
    {
        if (PlayerPrefs.GetString(key) == null)
        {
            return string.Empty;
        }

        return PlayerPrefs.GetString(key);
    }

    public void setString(string key, string val)
    {
        PlayerPrefs.SetString(key, val);
    }

    public void setInt(string key, int val)
    {
        PlayerPrefs.SetInt(key, val);
    }

    public void setFloat(string key, float val)
    {
        PlayerPrefs.SetFloat(key, val);
    }

    /// <summary>
    /// Unset floats read as 1.0, which for KeyMusicVolume means full volume.
    /// </summary>
    internal float getFloat(string key)
    {
        return PlayerPrefs.GetFloat(key, 1.0f);
    }
}
