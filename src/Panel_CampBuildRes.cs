/*
 * Shows the result of a camp build task from a server reward message. It lists four gem experience
 * lines with the chosen gem highlighted and ticked, and five bonus lines checked against row 1 of
 * the CampConfig table, then the final experience total. OnAwake must run before Init, because it
 * fills the label and sprite dictionaries and the grid1 transform that Init reads.
 */
using System.Collections.Generic;
using DataProperty;
using UnityEngine;
using Message.Server.Game.Protocol.ZC;
using T = TEXT;

public class Panel_CampBuildRes : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    Transform grid1;

    /// <summary>
    /// NGUI color tags, each closed by "[-]" in the label text: selColor marks the chosen gem or an
    /// earned bonus, grayColor the rest.
    /// </summary>
    string selColor = "[81d15c]";
    string grayColor = "[e7d9c7]";

	public Panel_CampBuildRes() : base() {}

    #region DataProperty
    public void Init(PKS_ZC_ACQUISITION_TASK_REWARD msg)
    {
        int exp = 0;
        float percent = 0f;
        // GemId picks the base experience; a value outside 1 to 4 leaves exp at 0, so the total
        // reads "+0" whatever bonuses apply.
        switch (msg.GemId)
        {
            case 1:
                exp = msg.Exp1;
                break;
            case 2:
                exp = msg.Exp2;
                break;
            case 3:
                exp = msg.Exp3;
                break;
            case 4:
                exp = msg.Exp4;
                break;
        }
        mLabels["1"].text = (msg.GemId == 1 ? selColor : grayColor) + T.MESSAGE("CampBuildRewardEXP1") + msg.Exp1 + "[-]";
        mLabels["2"].text = (msg.GemId == 2 ? selColor : grayColor )+ T.MESSAGE("CampBuildRewardEXP2") + msg.Exp2 + "[-]";
        mLabels["3"].text = (msg.GemId == 3 ? selColor : grayColor )+ T.MESSAGE("CampBuildRewardEXP3") + msg.Exp3 + "[-]";
        mLabels["4"].text = (msg.GemId == 4 ? selColor : grayColor )+ T.MESSAGE("CampBuildRewardEXP4") + msg.Exp4 + "[-]";
        // Ticks the "ok" sprite under label i+1 only for the chosen gem; every child index of
        // grid1 needs a matching mLabels key, or the lookup throws KeyNotFoundException.
        for (int i = 0; i < grid1.childCount; i++)
        {
            Transform r = grid1.GetChild(i);
            if (i == msg.GemId - 1)
                mLabels[(i + 1).ToString()].transform.Find("ok").GetComponent<UISprite>().enabled = true;
                
            else
                mLabels[(i + 1).ToString()].transform.Find("ok").GetComponent<UISprite>().enabled = false;
        }

        DataProperty.Data data = DataListManager.inst.GetData("CampConfig", 1);
        // The label shows the config value divided by 100 with integer division, so a value of
        // 1550 reads "+15%".
        mLabels["5"].text = (msg.LowerCampAddExp ? selColor : grayColor) + T.MESSAGE("CampBuildRewardEXP5") + "[-][fff024]+" + ((int)data.GetInt("LowerCampAddExp")/100) + "%[-]";
        mLabels["5"].transform.Find("ok").GetComponent<UISprite>().enabled = msg.LowerCampAddExp;
        mLabels["6"].text = (msg.TeamHasSameClanAddExp ? selColor : grayColor )+ T.MESSAGE("CampBuildRewardEXP6") + "[-][fff024]+" + ((int)data.GetInt("TeamHasSameClanAddExp") / 100) + "%[-]";
        mLabels["6"].transform.Find("ok").GetComponent<UISprite>().enabled = msg.TeamHasSameClanAddExp;
        mLabels["7"].text = (msg.NoDeadAddExp ? selColor : grayColor) + T.MESSAGE("CampBuildRewardEXP7") + "[-][fff024]+" + ((int)data.GetInt("NoDeadAddExp") / 100) + "%[-]";
        mLabels["7"].transform.Find("ok").GetComponent<UISprite>().enabled = msg.NoDeadAddExp;
        mLabels["8"].text = (msg.TeamHasSameClanLowLevelAddExp ? selColor : grayColor) + T.MESSAGE("CampBuildRewardEXP8") + "[-][fff024]+" + ((int)data.GetInt("TeamHasSameClanLowLevelAddExp") / 100) + "%[-]";
        mLabels["8"].transform.Find("ok").GetComponent<UISprite>().enabled = msg.TeamHasSameClanLowLevelAddExp;
        mLabels["9"].text = (msg.ClanFightingWinnersAddExp ? selColor : grayColor) + T.MESSAGE("CampBuildRewardEXP9") + "[-][fff024]+" + ((int)data.GetInt("ClanFightingWinnersAddExp") / 100) + "%[-]";
        mLabels["9"].transform.Find("ok").GetComponent<UISprite>().enabled = msg.ClanFightingWinnersAddExp;
        // Earned bonuses add up in the config's raw units, where 10000 equals 100 percent.
        if (msg.LowerCampAddExp)
            percent += data.GetFloat("LowerCampAddExp"); 
        if (msg.TeamHasSameClanAddExp)
            percent += data.GetFloat("TeamHasSameClanAddExp");
        if (msg.NoDeadAddExp)
            percent += data.GetFloat("NoDeadAddExp");
        if (msg.TeamHasSameClanLowLevelAddExp)
            percent += data.GetFloat("TeamHasSameClanLowLevelAddExp");
        if (msg.ClanFightingWinnersAddExp)
            percent += data.GetFloat("ClanFightingWinnersAddExp");
        // Total is exp × (1 + bonus/10000), with the fraction capped at 1 so the total is at most
        // double, then truncated. Example: exp 200 with bonuses 1500 and 500 gives 200 × 1.2 =
        // 240, shown as "+240".
        mLabels["EXPAll"].text = "+" + (int)((int)exp * ( 1 + Mathf.Clamp01(percent / 10000f) ) );
    }
    #endregion

    protected override void OnAwake()
    {
		UI.AddPanel<Panel_CampBuildRes>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid1 = transform.Find("grid1");
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
    }
    protected override void OnOpen()
    {
        // Alpha starts at 0 so the 0.2 second tween fades the panel in; the cheer sound comes 0.3
        // seconds after the level-up sound.
        transform.GetComponent<UIPanel>().alpha = 0;
        TweenAlpha.Begin(gameObject, 0.2f, 1f);
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/jjc_huanhu", 0.3f));
        SOUND.PlaySound("Sound/system/sys_levelup");
    }

    private void OnClickClose(GameObject go)
    {
        SetVisible(false);
    }

}
