// Keeps the login and option settings of CFG in PlayerPrefs.
using UnityEngine;

public static class CFG_SAVE
{
    /// <summary>
    /// Each read passes the current CFG value as its default, so an unsaved key leaves the field at
    /// its initial value.
    /// </summary>
    public static void LoadConfig()
    {
        CFG.last_logined_id = PlayerPrefs.GetString("last_logined_id", CFG.last_logined_id);
        CFG.last_logined_pw = PlayerPrefs.GetString("last_logined_pw", CFG.last_logined_pw);
        CFG.last_logined_ip = PlayerPrefs.GetString("last_logined_ip", CFG.last_logined_ip);
        CFG.last_play_character_uid = PlayerPrefs.GetInt("last_play_character_uid", CFG.last_play_character_uid);
        CFG.isEnableSound = Load("isEnableSound", CFG.isEnableSound);
        CFG.isEnableBGM = Load("isEnableBGM", CFG.isEnableBGM);
        CFG.isEnableMaskPC = Load("isEnableMaskPC", CFG.isEnableMaskPC);
        CFG.isEnableMaskEff = Load("isEnableMaskEff", CFG.isEnableMaskEff);
        CFG.isEnableDisPlayTeam = Load("isEnableDisPlayTeam", CFG.isEnableDisPlayTeam);
        CFG.isEnableDisPlayGroup = Load("isEnableDisPlayGroup", CFG.isEnableDisPlayGroup);
    }

    /// <summary>
    /// The keys match LoadConfig one for one; PlayerPrefs.Save then flushes them to disk at once.
    /// </summary>
    public static void SaveConfig()
    {
        PlayerPrefs.SetString("last_logined_id", CFG.last_logined_id);
        PlayerPrefs.SetString("last_logined_pw", CFG.last_logined_pw);
        PlayerPrefs.SetString("last_logined_ip", CFG.last_logined_ip);
        PlayerPrefs.SetInt("last_play_character_uid", CFG.last_play_character_uid);
        // PlayerPrefs has no bool type, so flags are stored as 1 or 0.
        PlayerPrefs.SetInt("isEnableSound", CFG.isEnableSound ? 1 : 0);
        PlayerPrefs.SetInt("isEnableBGM", CFG.isEnableBGM ? 1 : 0);
        PlayerPrefs.SetInt("isEnableMaskPC", CFG.isEnableMaskPC ? 1 : 0);
        PlayerPrefs.SetInt("isEnableMaskEff", CFG.isEnableMaskEff ? 1 : 0);
        PlayerPrefs.SetInt("isEnableDisPlayTeam", CFG.isEnableDisPlayTeam ? 1 : 0);
        PlayerPrefs.SetInt("isEnableDisPlayGroup", CFG.isEnableDisPlayGroup ? 1 : 0);
        PlayerPrefs.Save();
    }

    private static bool Load(string key, bool value)
    {
        // Any nonzero stored int reads as true, e.g. a stored 2 is true; for a missing key the
        // default is turned into 1 or 0 and read back unchanged.
        return PlayerPrefs.GetInt(key, value ? 1 : 0) != 0;
    }
}
