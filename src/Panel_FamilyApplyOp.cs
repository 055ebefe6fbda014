/*
 * Shows a small pop-up of actions for one family applicant. Init stores the applicant and places
 * the pop-up, and the Chat, Equip and Accept buttons all act on that stored record, so Init must
 * run before any click. Accept is shown only to members whose rank is Top or Second, and any left
 * click that lands off the pop-up hides it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using DataProperty;

public class Panel_FamilyApplyOp : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    ApplyInfo mInfo;
    UIGrid mGrid;

    /// <summary>
    /// Background heights in pixels. The full size makes room for the Accept button, and the normal
    /// size is used when it is hidden.
    /// </summary>
    public int FullHeight = 235;
    public int NormalHeight = 170;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyApplyOp>(this);

        this.mLabels = UI.GetUIElement<UILabel>(this.transform);
        this.mSprites = UI.GetUIElement<UISprite>(this.transform);
        this.mGrid = this.transform.FindChild("Grid").GetComponent<UIGrid>();
       
        UIEventListener.Get(this.mSprites["Chat"].gameObject).onClick = this.OnChatClick;
        UIEventListener.Get(this.mSprites["Equip"].gameObject).onClick = this.OnEquipClick;
        UIEventListener.Get(this.mSprites["Accept"].gameObject).onClick = this.OnAcceptClick;
    }

    void OnChatClick(GameObject obj)
    {
        Panel_ChatPerson person = UI.GetPanel<Panel_ChatPerson>();

        PersonChat newp = new PersonChat();
        newp.IsOnline = true;
        newp.IsKnown = false;
        newp.EventNum = 0;
        newp.Name = this.mInfo.Name;
        newp.Level = this.mInfo.Level;
        newp.Uid = this.mInfo.Uid;

        // The portrait sprite name is built from the "type" field of the applicant's row in the
        // Job table.
        Data jobData = DataListManager.inst.GetData("Job", this.mInfo.Job);
        newp.Hud = "hud_face_" + jobData.GetString("type");
        newp.TimeStamp = DateTime.Now;
        
        ChatManager.Inst.UpdateChatter(newp);

        person.SetVisible(true, false);
        this.SetVisible(false, false);
    }

    void OnEquipClick(GameObject obj)
    {
        // The pop-up hides at once, and DetailResult runs later, when the server's detail reply
        // arrives, to open the detail panel.
        Friends.GetDetail(this.mInfo.Uid, this.DetailResult);

        this.SetVisible(false, false);
    }

    void DetailResult(Message.Server.Game.Protocol.ZC.PKS_ZC_PLAYER_DETAIL_INFO msg)
    {
        UI.ReleaseWait();
        SOUND.PlaySound(SOUND_PATH.BtnClick6, false, null, 1f);
        IFriend friend = Friends.GetFriend(msg.uid);
        friend = new Friend(msg);

        Panel_PlayerDetailInfo panel = UI.GetPanel<Panel_PlayerDetailInfo>();
        panel.friend = friend;
        panel.SetVisible(true, false);
    }

    void OnAcceptClick(GameObject obj)
    {
        this.SetVisible(false, false);
        FamilyManager.Inst.SendAcceptMsg(this.mInfo.Uid);
    }

    public void Init(ApplyInfo info, Vector3 pos)
    {
        this.mInfo = info;
        this.transform.localPosition = pos;

        FamilyMemberInfo memberInfo = FamilyManager.Inst.CurMemInfo;

        if (memberInfo.JobType == FamilyMemberInfo.Type.Top 
            || memberInfo.JobType == FamilyMemberInfo.Type.Second)
        {
            this.mSprites["BG"].height = this.FullHeight;
            this.mSprites["Accept"].gameObject.SetActive(true);
        }
        else
        {
            this.mSprites["BG"].height = this.NormalHeight;
            this.mSprites["Accept"].gameObject.SetActive(false);
        }

        // Repositioning after toggling Accept lets the grid close the gap or make room for the
        // button.
        this.mGrid.Reposition();
    }

    void Update()
    {
        // Clicks are ignored while the pointer is over the background or any of the three buttons,
        // so only a left-button press elsewhere closes the pop-up.
        if (UICamera.hoveredObject != this.mSprites["BG"].gameObject
            && UICamera.hoveredObject != this.mSprites["Chat"].gameObject
            && UICamera.hoveredObject != this.mSprites["Equip"].gameObject
            && UICamera.hoveredObject != this.mSprites["Accept"].gameObject)
        {
            if (Input.GetMouseButtonDown(0))
            {
                this.SetVisible(false, false);
            }
        }
    }
}
