/*
 * Renders one family in the family ranking list: its name, top member's name, level, rank badge or
 * number and contribution. Clicking the row background opens the family info panel. Awake sets up
 * the widgets and the click hook. Init stores the FamilyInfo and the top member's Uid, which the
 * click handler uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_FamilyRankRes : MonoBehaviour
{
    Dictionary<string, UILabel> labelDic;
    Dictionary<string, UISprite> spriteDic;
    int targetID;
    FamilyInfo mInfo;

    Color no1NameColor = new Color(0.9f, 0.85f, 0.25f); // No1 Name Color
    Color no2NameColor = new Color(0.93f, 0.93f, 0.93f);
    Color no3NameColor = new Color(0.91f, 0.78f, 0.60f);
    Color nameColor = new Color(0.37f, 0.33f, 0.29f);

    public FamilyInfo Info { get { return mInfo; } }

    void Awake()
    {
        InitWidgets();
    }

    public void Init(FamilyInfo info)
    {
        mInfo = info;
        int rank = mInfo.Rank;
        labelDic["FamilyName"].text = mInfo.Name;
        // TopOne must be non-null, because both its name here and its Uid below are read.
        labelDic["Name"].text = TEXT.LABEL("FamilyJobTop") + ":" + mInfo.TopOne.Name;
        labelDic["Level"].text = string.Format(TEXT.LABEL("FamilyLevel"), mInfo.Level);
        // Rank 4 and above show the number. Ranks 1 to 3 show a badge instead; for example, rank 1
        // uses jjc_img_no1 on no1Bg.
        labelDic["Rank"].alpha = rank > 3 ? 1 : 0;

        // Ranks above 10000 show the out-of-ranking text instead of a number.
        if (rank > 10000)
        {
            labelDic["Rank"].text = TEXT.LABEL("JJCRankBeyond");       // 미도달
        }
        else
        {
            labelDic["Rank"].text = rank.ToString();
        }

        // 순위표 label, sprite 출력 유무
        spriteDic["Rank"].alpha = rank > 3 ? 0 : 1;
        spriteDic["Rank"].spriteName = rank == 1 ? "jjc_img_no1" : rank == 2 ? "jjc_img_no2" : rank == 3 ? "jjc_img_no3" : string.Empty;
        spriteDic["Bg"].spriteName = rank == 1 ? "no1Bg" : rank == 2 ? "no2Bg" : rank == 3 ? "no3Bg" : "itembg";

        labelDic["Contribution"].text = string.Format(TEXT.LABEL("Contribution"), mInfo.HistoryContribution);
        targetID = mInfo.TopOne.Uid;
    }

    void InitWidgets()
    {
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(spriteDic["Bg"].gameObject).onClick = TargetDetail;
    }

    void TargetDetail(GameObject go)
    {
        // A click acts only for Uids from 1 to 9899999; 0, negative values and 9900000 or more are
        // ignored.
        if (targetID > 0 && targetID < 9900000)
        {
            // If the top member is the current character, the click shows a floating message and
            // opens nothing.
            if (targetID == PLAYER.current_character_uid)
            {
                UI.FloatingBox(TEXT.MESSAGE("IsMyself"), 100, default(Color), 400);
                return;
            }

            Panel_FamilyInfo panel = UI.GetPanel<Panel_FamilyInfo>();
            panel.SetVisible(true);
            // The panel receives the whole FamilyInfo, a position argument of (400, 0, 0) and
            // true.
            panel.Init(mInfo, new Vector3(400, 0, 0), true);
        }        
    }        
}
