/*
 * Family-party HUD widget with a leave button and a reward viewer. Leaving asks for confirmation
 * and, inside a FamilyParty dungeon, opens the party result panel without sending a leave request
 * from here.
 */
using UnityEngine;

public class Widget_LeaveParty : MonoBehaviour
{
    private Transform mLeaveBtn;

    private BattleAssistManager mManager;

    private void Awake()
    {
        mLeaveBtn = transform.Find("Sprite_Leave");
        UIEventListener.Get(mLeaveBtn.gameObject).onClick += OnClickLeave;
        UIEventListener.Get(transform.FindChild("Sprite_CheckReward").gameObject).onClick = OnPVERewardClick;

        mManager = BattleAssistManager.inst;
    }

    private void OnPVERewardClick(GameObject obj)
    {
        Panel_PVEReward p = UI.GetPanel<Panel_PVEReward>();
        p.SetVisible(true);
        // Reuses the PvE reward panel for party rewards and exp, with gold fixed at 0.
        p.Init(PLAYER.FamilyPartyRewards, PLAYER.FamilyPartyExp, 0);
    }

    private void OnClickLeave(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        string title = TEXT.MESSAGE("LeaveFamilyParty");
        UI.MessageBox_YesNo(title, "QUIT_OK", "QUIT_CANCEL", ConfirmLeaveDungeon);
    }

    private void ConfirmLeaveDungeon(bool isYes)
    {
        if (isYes)
        {
            // A yes outside a FamilyParty dungeon does nothing.
            if (PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.FamilyParty)
            {
                Panel_FamilyPartyRes panel = UI.GetPanel<Panel_FamilyPartyRes>();
                panel.SetVisible(true);
            }
        }
        else
        {
            return;
        }
    }
}
