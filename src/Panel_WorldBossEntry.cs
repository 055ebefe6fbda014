/*
 * Shows the boss of the current team boss dungeon and checks on the client whether the player's
 * team may enter. OnOpen builds PLAYER.curTBDInfo from the map's zone ID when it is absent, then
 * fills in the icon, name, description and level range label. Clicking Entry runs Enter, which
 * stops at the first failed check and shows a floating message; it sends the request only when
 * every check passes. OnEnter then turns the server's result code into a message. Rule and mask
 * clicks show and hide the detail panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Share;
using Message.Server.Game.Protocol.ZC;

public class Panel_WorldBossEntry : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    private GameObject detailPanel;
    private UITexture myTexture;

    public Panel_WorldBossEntry() : base()
    {
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_WorldBossEntry>(this);

        mLabels	= UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        myTexture = transform.Find("Texture").GetComponent<UITexture>();
        detailPanel = transform.Find("DetailPanel").gameObject;

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Rule"].gameObject).onClick = OnClickHelp;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseHelp;
        UIEventListener.Get(mSprites["Entry"].gameObject).onClick = OnClickEntry;
    }

    protected override void OnOpen()
    {
        // An existing PLAYER.curTBDInfo is reused as is, without being compared to
        // MapManager.inst.zoneID.
        if (PLAYER.curTBDInfo == null)
            PLAYER.curTBDInfo = new TeamBossDungeon(MapManager.inst.zoneID);

        // The boss icon name is appended to the mon icon folder path and loaded as a Material for
        // the texture.
        myTexture.material = ResManager.inst.ResLoad("UI/Texture/Hud_Icon/mon/" + PLAYER.curTBDInfo.BossIcon, typeof(Material)) as Material;
        mLabels["BossName"].text = PLAYER.curTBDInfo.BossName;
        mLabels["Detail"].text = PLAYER.curTBDInfo.BossDesc;
        // A MaxLevelReq of zero or less means no upper limit, so only the minimum is shown:
        // "Lv.60" rather than "Lv.30-49".
        if (PLAYER.curTBDInfo.MaxLevelReq > 0) 
        {
            mLabels["Entry"].text = TEXT.LABEL("killboss") + "  Lv." + PLAYER.curTBDInfo.MinLevelReq + "-" + PLAYER.curTBDInfo.MaxLevelReq;
        }
        else 
        {
            mLabels["Entry"].text = TEXT.LABEL("killboss") + "  Lv." + PLAYER.curTBDInfo.MinLevelReq;
        }
        
        detailPanel.SetActive(false);
    }

    void OnClickClose(GameObject go)
    {
        SetVisible(false, false);
    }

    private void OnClickHelp(GameObject go) 
    {
        detailPanel.SetActive(true);
    }

    private void OnCloseHelp(GameObject go) 
    {
        detailPanel.SetActive(false);
    }

    private void OnClickEntry(GameObject go) 
    {
        Enter();
    }

    private void Enter() 
    {
        // CheckMemberLevel fills this through its out parameter, and it is put into the message
        // when that call returns true.
        var name = string.Empty;
     
        // The checks run in a fixed order and the first failing one decides the message: no team,
        // own level too low, member level check, too few members, not captain, no camp.
        if (!TeamManager.InTeam)
        {
            UI.FloatingBox(TEXT.MESSAGE("Team_FAIL_NO_TEAM"), 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (PLAYER.CurrentActorInfo.level < PLAYER.curTBDInfo.MinLevelReq) 
        {
            // The format argument is a fixed second-person pronoun, so the member-level message
            // also serves for the player's own level.
            var message = string.Format(TEXT.MESSAGE("TeamMemberLvInvalid"), "您");
            UI.FloatingBox(message, 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (TeamManager.CheckMemberLevel(PLAYER.curTBDInfo.MinLevelReq, PLAYER.curTBDInfo.MaxLevelReq, out name)) 
        {
            var message = string.Format(TEXT.MESSAGE("TeamMemberLvInvalid"), name);
            UI.FloatingBox(message, 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (TeamManager.InTeam && TeamManager.myTeam.GetMemberCnt() + 1 < PLAYER.curTBDInfo.MemberCntLimit) 
        {
            var message = string.Format(TEXT.MESSAGE("TeamMemberCntInvalid"), PLAYER.curTBDInfo.MemberCntLimit);
            UI.FloatingBox(message, 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (!TeamManager.IsCaptain) 
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamNotCaptain"), 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (CampManager.CurCamp == null) 
        {
            UI.FloatingBox(TEXT.MESSAGE("NoCamp"), 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else
        {
            // OnEnter is passed as the callback for the server's reply.
            PLAYER.EnterTeamBossDungeon(OnEnter);
        }
    }

    void OnEnter(PKS_ZC_ENTER_TEAM_BOSS_DUNGEON msg)
    {  
        // Codes 16, 15 and 32 name the member given by msg.memberUid in their message, and the
        // other listed codes use fixed messages. Any result code not matched here leaves the panel
        // silent.
        if (msg.result == 16)
        {
            var name = TeamManager.myTeam.GetMemberName(msg.memberUid);
            var message = string.Format(TEXT.MESSAGE("TeamMemberLvInvalid"), name);
            UI.FloatingBox(message, 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (msg.result == 15)
        { 
            var name = TeamManager.myTeam.GetMemberName(msg.memberUid);
            var message = string.Format(TEXT.MESSAGE("TeamBossOffLine"), name);
            UI.FloatingBox(message, 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (msg.result == 26) 
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamMemberCntInvalid"), 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (msg.result == 28) 
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamBossFull"), 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (msg.result == 29) 
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamBossClose"), 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (msg.result == 27) 
        {
            UI.FloatingBox(TEXT.MESSAGE("NoCamp"), 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
        else if (msg.result == 32) 
        {
            var name = TeamManager.myTeam.GetMemberName(msg.memberUid);
            var message = string.Format(TEXT.MESSAGE("TeamBossAlreadyRecord"), name);
            UI.FloatingBox(message, 100, default(Color), 400, "UI", "Sound/system/button_click_2");    
        }
        else if (msg.result == 30) 
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamBossNotSameCamp"), 100, default(Color), 400, "UI", "Sound/system/button_click_2"); 
        }
    }
}
