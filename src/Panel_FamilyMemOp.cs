/*
 * Context menu for a member row, offering chat, team invite, job change and removal. Init stores
 * the member, places the menu and shows the Job and MoveAway buttons only when the player is the
 * family head, resizing the background to FullHeight or NormalHeight. Update closes the menu on a
 * left click anywhere outside its background and buttons.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_FamilyMemOp : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    FamilyMemberInfo mInfo;
    UIGrid mGrid;
    FamilyManager mManager;

    /// <summary>
    /// Background heights for the menu with and without the head-only buttons.
    /// </summary>
    public int FullHeight = 288;
    public int NormalHeight = 169;

    protected override void OnAwake()
    {
        UI.AddPanel(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mGrid = transform.FindChild("Grid").GetComponent<UIGrid>();

        UIEventListener.Get(mSprites["Chat"].gameObject).onClick = OnChatClick;
        UIEventListener.Get(mSprites["Invent"].gameObject).onClick = OnInventClick;
        UIEventListener.Get(mSprites["Job"].gameObject).onClick = OnJobClick;
        UIEventListener.Get(mSprites["MoveAway"].gameObject).onClick = OnMoveAwayClick;

        mManager = FamilyManager.Inst;
    }

    void OnChatClick( GameObject obj )
    {
        Panel_ChatPerson panel = UI.GetPanel<Panel_ChatPerson>();
        PersonChat p_chat = new PersonChat();
        p_chat.IsOnline = mInfo.Online;
        p_chat.IsKnown = false;
        p_chat.EventNum = 0;

        p_chat.Name = mInfo.Name;
        p_chat.Level = mInfo.Level;
        p_chat.Uid = mInfo.Uid;
        // The face sprite name comes from the "type" field of the member's row in the Job data
        // table.
        p_chat.Hud = "hud_face_" + DataProperty.DataListManager.inst.GetData("Job", mInfo.JobID).GetString("type"); ;
        p_chat.TimeStamp = System.DateTime.Now;

        ChatManager.Inst.UpdateChatter(p_chat);

        panel.SetVisible(true);
        SetVisible(false);
    }

    void OnInventClick( GameObject obj )
    {
        TeamManager.InviteJoinTeam(mInfo.Uid, mInfo.Name);
        SetVisible(false);
    }

    /// <summary>
    /// Closes this menu, then opens the job menu at a fixed position for the same member.
    /// </summary>
    void OnJobClick( GameObject obj )
    {
        SetVisible(false);
        Panel_FamilyJobOp panel = UI.GetPanel<Panel_FamilyJobOp>();
        panel.SetVisible(true);
        panel.Init(mInfo, new Vector3(-260, -32));
    }

    void OnMoveAwayClick( GameObject obj )
    {
        string msg = TEXT.MESSAGE("FamilyMoveAwayConfirm");
        UI.MessageBox_YesNo(msg, MoveAwayConfirmCB, "UI");
    }

    /// <summary>
    /// The kick request is sent only after the player confirms.
    /// </summary>
    void MoveAwayConfirmCB( bool isYes )
    {
        if (isYes)
        {
            mManager.SendKick(mInfo.Uid);
        }
    }

    public void Init( FamilyMemberInfo info, Vector3 pos )
    {
        mInfo = info;
        this.transform.localPosition = pos;
        // Only the family head sees Job and MoveAway; the grid is repositioned afterwards so the
        // visible buttons close up.
        if (FamilyManager.Inst.PlayerIsTop())
        {
            mSprites["BG"].height = FullHeight;
            mSprites["Job"].gameObject.SetActive(true);
            mSprites["MoveAway"].gameObject.SetActive(true);
        }
        else
        {
            mSprites["BG"].height = NormalHeight;
            mSprites["Job"].gameObject.SetActive(false);
            mSprites["MoveAway"].gameObject.SetActive(false);
        }
        mGrid.Reposition();
    }

    void Update()
    {
        // A left click while none of the menu's own sprites is hovered closes the menu.
        if (UICamera.hoveredObject != mSprites["BG"].gameObject && UICamera.hoveredObject != mSprites["Chat"].gameObject &&
            UICamera.hoveredObject != mSprites["Invent"].gameObject && UICamera.hoveredObject != mSprites["Job"].gameObject &&
            UICamera.hoveredObject != mSprites["MoveAway"].gameObject)
        {
            if (Input.GetMouseButtonDown(0))
            {
                SetVisible(false);
            }
        }
    }
}
