/*
 * Renders one arena-style ranking row and opens a player detail panel when clicked. Init takes a
 * zero-based rank, fills name, level, rank text and rank-dependent sprites, and stores the player
 * id. A click asks Friends for that player's details. DetailResult then shows the detail panel
 * above this row and hides the arena actors until it closes.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;

public class ListItem_RankRec : MonoBehaviour
{
    private Dictionary<string, UILabel> labelDic;
    private Dictionary<string, UISprite> spriteDic;
    private UITexture myTexture;
    private int targetID;
    private Color no1NameColor = new Color(0.9f,0.85f,0.25f);
    private Color no2NameColor = new Color(0.93f,0.93f,0.93f);
    private Color no3NameColor = new Color(0.91f,0.78f,0.6f);
    private Color nameColor = new Color(0.37f, 0.33f, 0.29f);

    public void Init(int uid, string name, int level, int rank, int rootId, string job)
    {
        // Widgets are looked up on every Init call rather than in Awake, so each call rebuilds the
        // dictionaries and re-registers the click handler.
        InitWidgets();
        myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_" + DataListManager.inst.GetData("Job", job).GetString("type"), typeof(Material)) as Material;
        labelDic["RecName"].text = name;
        // Rank is zero-based here: 0, 1 and 2 get the three special name colours and sprites, and
        // rank 3 and above fall back to the plain ones.
        labelDic["RecName"].color = rank == 0 ? no1NameColor :
                                      rank == 1 ? no2NameColor :
                                      rank == 2 ? no3NameColor :
                                      nameColor;
        labelDic["RecLevel"].text = ("Lv" + level.ToString());
        labelDic["Rank"].alpha = rank <= 2 ? 0 : 1;
        if (rank > 10000)
        {
            labelDic["Rank"].text = TEXT.LABEL("JJCRankBeyond");
        }else{
            // The displayed number adds one, so rank 0 shows as 1. Ranks above 10000 show a
            // localized label instead.
            labelDic["Rank"].text = (rank + 1).ToString();
        }
        spriteDic["Rank"].alpha = rank <= 2 ? 1 : 0;
        spriteDic["Rank"].spriteName = rank == 0 ? "jjc_img_no1" : 
                                       rank == 1 ? "jjc_img_no2" : 
                                       rank == 2 ? "jjc_img_no3" : 
                                       string.Empty;
        string _s = rank == 0 ? "no1IconBg" :
                    rank == 1 ? "no2IconBg" :
                    rank == 2 ? "no3IconBg" :
                    "iconBg";
        spriteDic["RecIcoBg"].spriteName = _s;
        spriteDic["NameBg"].spriteName = rank == 0 ? "no1NameBg" :
                                         rank == 1 ? "no2NameBg" :
                                         rank == 2 ? "no3NameBg" :
                                         "nameBg";
        GetComponent<UISprite>().spriteName = rank == 0 ? "no1Bg" :
                                              rank == 1 ? "no2Bg" :
                                              rank == 2 ? "no3Bg" :
                                              "itembg";
        string _arrow = rank == 0 ? "no1Arrow" :
                                              rank == 1 ? "no2Arrow" :
                                              rank == 2 ? "no3Arrow" :
                                              string.Empty;
        spriteDic["NameArrowL"].spriteName = _arrow;
        spriteDic["NameArrowR"].spriteName = _arrow;
        targetID = uid;
    }

    private void InitWidgets()
    {
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        myTexture = transform.Find("Texture").GetComponent<UITexture>();
        UIEventListener.Get(gameObject).onClick = TargetDetail;
    }
    //查看对手
    private void TargetDetail(GameObject go)
    {
        // Ids outside 1 to 9899999 are ignored, and a click on the player's own row only shows the
        // IsMyself message.
        if (targetID > 0 && targetID < 9900000)
        {
            if (targetID == PLAYER.current_character_uid)
            {
                UI.FloatingBox(TEXT.MESSAGE("IsMyself"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                return;
            }
            // The wait indicator is released in DetailResult; the actors return when the detail
            // panel closes.
            UI.Wait(true);
            UI.GetPanel<Panel_Arena>().HideActors();
            Friends.GetDetail(targetID, DetailResult);
        }
    }

    private void DetailResult(Message.Server.Game.Protocol.ZC.PKS_ZC_PLAYER_DETAIL_INFO msg)
    {
        UI.ReleaseWait();
        SOUND.PlaySound(SOUND_PATH.BtnClick6, false, null, 1.0f);
        // A known friend is updated with the received equipment data; otherwise a new Friend is
        // built from the message, so the panel also works for players who are not friends.
        IFriend friend = Friends.GetFriend(msg.uid);
        if (friend == null)
            friend = new Friend(msg);
        else
            friend.SetEquipProp(msg);
        Panel_PlayerDetailInfo panel = UI.GetPanel<Panel_PlayerDetailInfo>();
        panel.friend = friend; 
        UIPanel panelZ = NGUITools.FindInParents<UIPanel>(gameObject);
        // The depth is set two above the panel that contains this row, so the detail panel draws
        // over the ranking.
        panel.SetDepth(panelZ.depth + 2);
        panel.SetVisible(true, false);

        // Closing the detail panel shows the arena actors again, and SetRecAlpha(0) is applied
        // while it is open.
        panel.OnCloseEvent = UI.GetPanel<Panel_Arena>().ShowActors;
        UI.GetPanel<Panel_Arena>().SetRecAlpha(0);
    }
}
