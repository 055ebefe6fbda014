// The skill inventory. Its list holds the job's basic skills
// (ListItem_SkillInventoryItem), its slots the equipped ones (ListItem_SkillInventorySlot), normal
// or arena (PLAYER.SkillInventoryMode).
using System.Collections.Generic;
using UnityEngine;

public class Panel_SkillOP : IPanel
{
    /// <summary>
    /// Cleared on every close, along with the inventory mode.
    /// </summary>
    public bool HideMode;
    private Transform mListRoot;
    /// <summary>
    /// One slot for each of PLAYER.MaxEquipSlots, created once in OnAwake and rebound on every
    /// invalidate. mItems, by contrast, is destroyed and rebuilt on every invalidate.
    /// </summary>
    private List<ListItem_SkillInventorySlot> mSlots = new List<ListItem_SkillInventorySlot>();
    private List<ListItem_SkillInventoryItem> mItems = new List<ListItem_SkillInventoryItem>();

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_SkillOP>(this);
        mListRoot = transform.FindChild("SkillList/Grid");
        Transform slotRoot = transform.FindChild("SlotRoot");
        for (int i = 0; i < PLAYER.MaxEquipSlots; ++i)
            mSlots.Add(UI.CreateListItem<ListItem_SkillInventorySlot>(slotRoot, new Vector3(-250f + i * 100f, 0f, 0f)));
    }

    protected override void OnOpen()
    {
        Invalidate();
    }

    protected override void OnClose()
    {
        HideMode = false;
        // Closing always returns the inventory to Normal mode, so an arena session does not carry
        // over to the next open.
        PLAYER.SkillInventoryMode = PLAYER.InventoryMode.Normal;
        DisableDetailInfo();
        UI.SetVisiblePanel<Panel_SkillSlot>(false); // the slots that its skills' Change opened
    }

    protected override void OnInvalidate()
    {
        // The slot number shown is 1-based: index 0 is bound as slot 1.
        for (int i = 0; i < mSlots.Count; ++i)
            mSlots[i].Bind(PLAYER.GetInventoryEquippedSkill(i), i + 1);
        foreach (ListItem_SkillInventoryItem item in mItems)
            Destroy(item.gameObject);
        mItems.Clear();
        int n = 0;
        foreach (int id in Share.SkillInfo.GetBasicSkillIDsByJob(PLAYER.CurrentActorInfo.jobID))
        {
            Share.SkillInfo info = PLAYER.GetSkillInfoByID(id);
            // A skill the player doesn't have yet is built fresh from its id. It is locked while
            // the actor's level is below its UnLockLevel, for example level 8 against UnLockLevel
            // 10.
            if (info == null)
            {
                info = new Share.SkillInfo(id);
                info.IsLocked = PLAYER.CurrentActorInfo.level < info.UnLockLevel;
                // The new skill is written at index GetBasicSkillsCnt(), and only while that count
                // is below MaxEquipSlots.
                if (PLAYER.GetBasicSkillsCnt() < PLAYER.MaxEquipSlots)
                    PLAYER.SetSkillBySlot(PLAYER.GetBasicSkillsCnt(), info); // kept in the player's skills: a raise updates it (OnSkillUpgrade)
            }
            // List rows step 100 down from the grid's origin, one per basic skill of the job.
            ListItem_SkillInventoryItem item = UI.CreateListItem<ListItem_SkillInventoryItem>(mListRoot, new Vector3(0f, -100f * n++, 0f));
            item.Bind(info);
            mItems.Add(item);
        }
    }

    public void DisableDetailInfo()
    {
        UI.SetVisiblePanel<Panel_BasicSkillDetail>(false);
        UI.SetVisiblePanel<Panel_ComboSkillDetail>(false);
    }
}
