/*
 * Renders one row of the honor ranking: name, rank number or top-three badge, background,
 * job-based head icon, and kill, death and score counts. Awake looks up the row's labels, sprites
 * and texture by child name and wires a click on the background. Init fills those widgets from a
 * RankResInfo, so it relies on Awake having run first.
 */
using System.Collections.Generic;
using UnityEngine;
using DataProperty;

public class ListItem_HonorRankRes : MonoBehaviour
{
    private Dictionary<string, UILabel> labelDic;
    private Dictionary<string, UISprite> spriteDic;
    private int targetID;
    private Color no1NameColor = new Color(0.9f, 0.85f, 0.25f);
    private Color no2NameColor = new Color(0.93f, 0.93f, 0.93f);
    private Color no3NameColor = new Color(0.91f, 0.78f, 0.6f);
    private Color nameColor = new Color(0.37f, 0.33f, 0.29f);
    private HonorBattleManager.RankResInfo mInfo;
    private UITexture myTexture;
    private void Awake()
    {
        InitWidgets();
    }

    public void Init(HonorBattleManager.RankResInfo info)
    {
        mInfo = info;
        int __rank = mInfo.Rank;
		labelDic["Name"].text = mInfo.Name;
        // Ranks here are 1-based. Ranks 1 to 3 hide the number and show a medal sprite instead;
        // for example, rank 2 uses jjc_img_no2 and no2Bg.
        labelDic["Rank"].alpha = __rank <= 3 ? 0 : 1;
        // Ranks above 10000 show a localized label in place of the number.
        if (__rank > 10000)
        {
            labelDic["Rank"].text = TEXT.LABEL("JJCRankBeyond");
        }
        else
        {
            labelDic["Rank"].text = __rank.ToString();
        }
        spriteDic["Rank"].alpha = __rank <= 3 ? 1 : 0;
        spriteDic["Rank"].spriteName = __rank == 1 ? "jjc_img_no1" :
                                       __rank == 2 ? "jjc_img_no2" :
                                       __rank == 3 ? "jjc_img_no3" :
                                       string.Empty;
        spriteDic["Bg"].spriteName = __rank == 1 ? "no1Bg" :
                                     __rank == 2 ? "no2Bg" :
                                     __rank == 3 ? "no3Bg" : 
                                     "itembg";
        // The icon name is built from the type field of the Job table row keyed by Hud, prefixed
        // with hud_face_.
        string _s =  "hud_face_" + DataListManager.inst.GetData("Job", mInfo.Hud).GetString("type");
        myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/"+_s, typeof(Material)) as Material;
        labelDic["Kill"].text = info.KilledCnt.ToString();
        labelDic["Dead"].text = info.DeadCnt.ToString();
        labelDic["Score"].text = info.Scroe.ToString();
    }

    private void InitWidgets()
    {
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(spriteDic["Bg"].gameObject).onClick = TargetDetail;
        myTexture = transform.FindChild("Texture").GetComponent<UITexture>();
    }

    private void TargetDetail(GameObject go)
    {
        // Only ids from 1 to 9899999 pass; clicking the player's own row shows the IsMyself
        // floating message.
        if (targetID > 0 && targetID < 9900000)
        {
            if (targetID == PLAYER.current_character_uid)
            {
                UI.FloatingBox(TEXT.MESSAGE("IsMyself"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                return;
            }
        }
	}
}
