// The client's settings; the saved ones are loaded by CFG_SAVE.
using System.Collections.Generic;
using DataProperty;

public static class CFG
{
    public static bool DebugMode;
    // The typed id and password, where no platform channel signs in.
    public static bool LoginInput { get { return PlatformSDK.PlatformSdk.Channel == string.Empty; } }
    public static string Version = "1.0.0";
    public static string Language = "cn";
    public static float CameraDistance = 15f;

    /// <summary>
    /// These initial values are the defaults that LoadConfig keeps when a key was never saved.
    /// </summary>
    public static string last_logined_id = string.Empty;
    public static string last_logined_pw = string.Empty;
    public static string last_logined_ip = string.Empty;
    public static int last_play_character_uid;

    public static bool isEnableSound = true;
    public static bool isEnableBGM = true;
    public static bool isEnableMaskPC;
    public static bool isEnableMaskEff;
    public static bool isEnableDisPlayTeam = true;
    public static bool isEnableDisPlayGroup = true;
    public static bool isEnableDecalShadow;

    /// <summary>
    /// Field initialisers run before this body, so LoadConfig sees the defaults; the constructor
    /// runs before any first use of CFG, so saved values are already in place at the first read.
    /// </summary>
    static CFG()
    {
        CFG_SAVE.LoadConfig();
    }

    /// <summary>
    /// These feature switches always return true.
    /// </summary>
    public static bool IsGiftEnable() { return true; }
    public static bool IsVoiceEnable() { return true; }
    public static bool IsPetCollectEnable() { return true; }
    public static bool IsFamilyEnable() { return true; }
    public static bool IsFamilyBattleEnable() { return true; }

    /// <summary>Pet ids of the GameConfig row WelfarePets, column default, split by '|'.</summary>
    public static List<int> GetWelfarePets()
    {
        var list = new List<int>();
        Data data = DataListManager.inst.GetData("GameConfig", "WelfarePets");
        if (data != null)
        {
            // For example "101|102|x" gives [101, 102]; parts that are empty or not numbers are
            // dropped, and a missing row or column gives an empty list.
            foreach (string id in data.GetString("default").Split('|'))
            {
                int i;
                if (int.TryParse(id, out i))
                    list.Add(i);
            }
        }
        return list;
    }
}
