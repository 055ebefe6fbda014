/*
 * Pops up a summary card for a family at a given position, with buttons to apply to join, chat
 * with the family head, or view the head's details. Init must be called first, since every button
 * handler reads mInfo. If the family was already applied to, the apply button is greyed out and
 * its collider disabled. With hideJoin the button is hidden and the background shortened.
 */
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using System.Collections.Generic;
using UnityEngine;

public class Panel_FamilyInfo : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    FamilyInfo mInfo;
    FamilyManager mManager;

    protected override void OnAwake()
    {
        UI.AddPanel(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(mSprites["Apply"].gameObject).onClick = OnApplyClick;
        UIEventListener.Get(mSprites["Contact"].gameObject).onClick = OnContactClick;
        UIEventListener.Get(mSprites["Check"].gameObject).onClick = OnCheckClick;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnMaskClick;

        mManager = FamilyManager.Inst;
    }

    void OnApplyClick( GameObject obj )
    {
        mManager.RequsetApplyFamily(mInfo.ID);
    }

    /// <summary>
    /// Opens a private chat with the family head. The face sprite name is built from the "type"
    /// field of the head's row in the Job data table.
    /// </summary>
    void OnContactClick( GameObject obj )
    {
        FamilyMemberInfo top = mInfo.TopOne;

        Panel_ChatPerson panel = UI.GetPanel<Panel_ChatPerson>();
        PersonChat p_chat = new PersonChat();
        p_chat.IsOnline = top.Online;
        p_chat.IsKnown = false;
        p_chat.EventNum = 0;

        p_chat.Name = top.Name;
        p_chat.Level = top.Level;
        p_chat.Uid = top.Uid;
        p_chat.Hud = "hud_face_" + DataProperty.DataListManager.inst.GetData("Job", top.JobID).GetString("type"); ;
        p_chat.TimeStamp = System.DateTime.Now;

        ChatManager.Inst.UpdateChatter(p_chat);

        panel.SetVisible(true);
        SetVisible(false);
    }

    /// <summary>
    /// Asks for the head's details and hides the card; DetailResult shows them when the reply
    /// arrives.
    /// </summary>
    void OnCheckClick( GameObject obj )
    {
        FamilyMemberInfo top = mInfo.TopOne;
        Friends.GetDetail(top.Uid, DetailResult);
        SetVisible(false);
    }

    /// <summary>
    /// Reuses an existing friend entry and updates its equipment from the reply, or builds a new
    /// Friend from it, then passes it to the detail panel.
    /// </summary>
    void DetailResult( PKS_ZC_PLAYER_DETAIL_INFO msg )
    {
        UI.ReleaseWait();
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        IFriend friend = Friends.GetFriend(msg.uid);
        if (friend == null)
        {
            friend = new Friend(msg);
        }
        else
        {
            friend.SetEquipProp(msg);
        }

        Panel_PlayerDetailInfo detail = UI.GetPanel<Panel_PlayerDetailInfo>();
        detail.friend = friend;
        detail.SetVisible(true);
    }

    void OnMaskClick( GameObject obj )
    {
        SetVisible(false);
    }

    public void Init( FamilyInfo info, Vector3 pos, bool hideJoin = false )
    {
        mInfo = info;
        mLabels["Name"].text = string.Format(TEXT.LABEL("FamilyName"), info.Name);
        mLabels["Top"].text = string.Format(TEXT.LABEL("FamilyTop"), info.TopOne.Name);
        mLabels["Rank"].text = string.Format(TEXT.LABEL("FamilyRank"), info.Rank);
        mLabels["ID"].text = string.Format(TEXT.LABEL("FamilyID"), info.ID);
        mLabels["Level"].text = string.Format(TEXT.LABEL("FamilyLevel"), info.Level);
        mLabels["Member"].text = string.Format(TEXT.LABEL("FamilyMember"), info.TotalMemCnt, info.MaxMem);
        mLabels["Word"].text = info.Declaration;

        this.transform.localPosition = pos;

        if (info.Applied)
        {
            mSprites["Apply"].spriteName = "btn_new_gray";
            mLabels["join"].effectColor = COLOR.EffColor_Gray;
            // Disabling the collider stops further clicks, so an already applied family cannot be
            // applied to again from this card.
            mSprites["Apply"].GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            mSprites["Apply"].spriteName = "tip_btn_green";
            mLabels["join"].effectColor = COLOR.EffColor_Green;
            mSprites["Apply"].GetComponent<BoxCollider>().enabled = true;
        }

        if (hideJoin)
        {
            mSprites["Apply"].gameObject.SetActive(false);
            // The background is shortened when the apply button is hidden and restored to full
            // height otherwise.
            mSprites["BG"].height = 498;
        }
        else
        {
            mSprites["Apply"].gameObject.SetActive(true);
            mSprites["BG"].height = 571;
        }
    }
}
