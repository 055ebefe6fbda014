/*
 * Fills one camp-election candidate row and handles its two buttons: the portrait opens that
 * player's detail panel, and the vote sprite casts a vote. Awake caches the row's widgets and
 * wires the clicks, so it must run before Init, which fills the row and stores the candidate's Uid
 * for the portrait click. A detail request blocks the UI with UI.Wait until DetailResult releases
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_CampVote : MonoBehaviour
{
    Dictionary<string, UILabel> labelDic;  
    Dictionary<string, UISprite> spriteDic;
    UITexture myTexture;

    CampCandidates info;
    int targetID;

    public void Init(CampCandidates info)
    {
        this.info = info;
        // The portrait material is loaded from a path built from the Job table's "type" string for
        // the candidate's job.
        myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_" + DataProperty.DataListManager.inst.GetData("Job", info.Job).GetString("type"), typeof(Material)) as Material;
        labelDic["Name"].text = info.Name;
        // The bracketed hex codes are NGUI colour markup: a beige caption followed by the power
        // value in yellow, each closed by "[-]".
        labelDic["Power"].text = "[e7d9c7]" + TEXT.LABEL("BattlePower") + ":[-][ffcb2e]" + info.Power + "[-]";
        labelDic["Count"].text = info.VoteCnt.ToString();
        labelDic["Family"].text = TEXT.LABEL("Family") + info.Family;
        // The camp badge comes from the local player's camp, not from any field of info.
        spriteDic["Camp"].spriteName = (PLAYER.CurrentActorInfo.Camp == Util.CampType.Zylm) ? "zylm" : "hjwd";

        targetID = info.Uid;
    }

    void Awake()
    {
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        myTexture = transform.Find("Texture").GetComponent<UITexture>();

        UIEventListener.Get(spriteDic["Vote"].gameObject).onClick = Vote;
        UIEventListener.Get(myTexture.gameObject).onClick = TargetDetail;
    }

    void TargetDetail(GameObject go)
    {
        // Only uids strictly between 0 and 9900000 lead to a detail request; any other uid makes
        // the click do nothing.
        if (targetID > 0 && targetID < 9900000)
        {
            if (targetID == PLAYER.current_character_uid)
            {
                UI.FloatingBox(TEXT.MESSAGE("IsMyself"), 100);
                return;
            }

            UI.Wait();

            Friends.GetDetail(targetID, DetailResult);
        }
    }

    void DetailResult(Message.Server.Game.Protocol.ZC.PKS_ZC_PLAYER_DETAIL_INFO msg)
    {
        UI.ReleaseWait();
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        // An already known friend is reused and gets the reply's equipment data; otherwise a new
        // Friend is built from the reply.
        IFriend friend = Friends.GetFriend(msg.uid);

        if (friend == null)
        {
            friend = new Friend(msg);
        }
        else
        {
            friend.SetEquipProp(msg);
        }
        Panel_PlayerDetailInfo panel = UI.GetPanel<Panel_PlayerDetailInfo>();
        panel.friend = friend;
        UIPanel uiPanel = NGUITools.FindInParents<UIPanel>(gameObject);

        // Two above the enclosing panel's depth, so the detail panel draws over this list.
        panel.SetDepth(uiPanel.depth + 2);

        panel.SetVisible(true);
        // Closing the detail panel calls Panel_Arena.ShowActors; the arena's alpha is set to zero
        // while the detail panel is open.
        panel.OnCloseEvent = UI.GetPanel<Panel_Arena>().ShowActors;
        UI.GetPanel<Panel_Arena>().SetRecAlpha(0);
    }

    void Vote(GameObject go)
    {
        // The rest timer is refreshed before the vote currency is read. A CampVoteCount above zero
        // stops the vote with the "CampVoteNoTimes" message.
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.CampCount);
        if (PLAYER.Currrencise[CurrenciesType.CampVoteCount, null] > 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("CampVoteNoTimes"), 100);
            return;
        }
        info.Vote(OnVote);
    }

    void OnVote(Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_VOTE msg)
    {
        // The count is re-read from info, not from the reply message.
        labelDic["Count"].text = info.VoteCnt.ToString();
    }
}
