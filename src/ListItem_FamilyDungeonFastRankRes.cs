/*
 * Renders one entry of the family dungeon fastest-clear ranking from a PassFamilyInfo and keeps
 * that info for the Info property. Widgets are gathered in Awake, so Init relies on the row having
 * been awakened first. Rank is one-based: 1 to 3 get badge sprites and special backgrounds, and
 * higher ranks show the number. An empty family name marks an unfilled slot, which blanks the text
 * fields and shows the Note label.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_FamilyDungeonFastRankRes : MonoBehaviour
{
    Dictionary<string, UILabel> labelDic;
    Dictionary<string, UISprite> spriteDic;
    int targetID;
    FamilyDungeonManager.PassFamilyInfo mInfo;

    Color no1NameColor = new Color(0.9f, 0.85f, 0.25f); // No1 Name Color
    Color no2NameColor = new Color(0.93f, 0.93f, 0.93f);
    Color no3NameColor = new Color(0.91f, 0.78f, 0.60f);
    Color nameColor = new Color(0.37f, 0.33f, 0.29f);

    public FamilyDungeonManager.PassFamilyInfo Info { get { return mInfo; } }

    void Awake()
    {
        InitWidgets();
    }

    public void Init(FamilyDungeonManager.PassFamilyInfo info)
    {
        mInfo = info;
        int rank = mInfo.Rank;
        // For example, Rank 10001 shows the JJCRankBeyond text and Rank 7 shows "7".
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

        labelDic["Rank"].alpha = rank > 3 ? 1 : 0;

        // This is a comparison with string.Empty, so a null FamilyName takes the filled branch.
        if (mInfo.FamilyName == string.Empty)
        {
            labelDic["FamilyName"].text = string.Empty;
            labelDic["Name"].text = string.Empty;
            labelDic["Time"].text = string.Empty;
            labelDic["Note"].gameObject.SetActive(true);
        }
        else
        {
            labelDic["FamilyName"].text = mInfo.FamilyName;
            labelDic["Name"].text = string.Format(TEXT.LABEL("FamilyTop"), mInfo.CheifName);
            labelDic["Note"].gameObject.SetActive(false);

            // PassTime is formatted as a fixed 24-hour timestamp before it goes into the localized
            // PassTime template.
            string __date = mInfo.PassTime.ToString("yyyy-MM-dd HH:mm:ss");
            labelDic["Time"].text = string.Format(TEXT.LABEL("PassTime"), __date);

            // targetID is written only for filled slots, so a reused row that becomes empty keeps
            // its previous value.
            targetID = mInfo.CheifUid;
        }
    }

    void InitWidgets()
    {
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        // Clicks on the Bg sprite are routed to TargetDetail.
        UIEventListener.Get(spriteDic["Bg"].gameObject).onClick = TargetDetail;
    }

    void TargetDetail(GameObject go)
    {
    }        
}
