/*
 * Fills a fixed layout of reward slots for three reward groups and a closing note, and restores
 * the entry panel's model when closed. Init maps entry i of fast, topTen and normal to slot child
 * i under ScrollView/grid1, grid2 and grid3, and to the labels Text1i, Text2i and Text3i.
 * InitReward puts one item icon in the slot and writes the slot's message text, with the reward
 * name in its quality color. The panel closes on a click on Mask.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Share;

public class Panel_FamilyDungeonRewardPreview : IPanel
{
    Dictionary<string, UILabel> mLabels;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyDungeonRewardPreview>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        UIEventListener.Get(transform.Find("Mask").gameObject).onClick = OnCloseBtnClick;
    }

    protected override void OnStart()
    {
    }

    /// <summary>
    /// The second topTen entry, for example, uses slot grid2/1, label Text21 and message key
    /// FamilyDungeonReward21. A list longer than its labels throws on the missing dictionary key.
    /// </summary>
    public void Init(List<PLAYER.RewardInfo> fast, List<PLAYER.RewardInfo> topTen, List<PLAYER.RewardInfo> normal)
    {
        for (int i = 0; i < fast.Count; i++)
        {
            PLAYER.RewardInfo reward = fast[i];
            Transform tran = transform.Find("ScrollView/grid1/" + i.ToString());
            InitReward(reward, tran, mLabels["Text1"+i], i, "1"+i);
        }

        for (int i = 0; i < topTen.Count; i++)
        {
            PLAYER.RewardInfo reward = topTen[i];
            Transform tran = transform.Find("ScrollView/grid2/" + i.ToString());
            InitReward(reward, tran, mLabels["Text2" + i], i, "2" + i);
        }

        for (int i = 0; i < normal.Count; i++)
        {
            PLAYER.RewardInfo reward = normal[i];
            Transform tran = transform.Find("ScrollView/grid3/" + i.ToString());
            InitReward(reward, tran, mLabels["Text3" + i], i, "3" + i);
        }

        mLabels["Text4"].text = TEXT.MESSAGE("FamilyDungeonReward4");
    }

    private void InitReward(PLAYER.RewardInfo reward, Transform grid, UILabel text, int index, string tip)
    {
        // Reuses an icon already in the slot, so calling Init again does not stack icons.
        ListItem_ItemNew ii = grid.GetComponentInChildren<ListItem_ItemNew>();
        if (ii == null)
            ii = UI.CreateListItem<ListItem_ItemNew>(grid);

        int ID = 0;
        // A JOB placeholder in the ID is replaced by the two-digit job item ID, and the result is
        // written back into the reward.
        if (reward.ID.Contains("JOB"))
        {
            string tmpStr = string.Empty;
            int jid = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
            if (jid < 10)
                tmpStr = "0" + jid;
            else
                tmpStr = jid.ToString();
            reward.ID = reward.ID.Replace("JOB", tmpStr);
        }
        ID = int.Parse(reward.ID);
        // IDs below 1000 show only the icon with its count and leave the text label unchanged.
        if (ID < 1000)
        {
            ii.Init(ID, ZALVEROUtil.ToInt(reward.Num));
        }
        else if (ID > 40000000 && ID < 50000000)
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Pet", ID);

            PetInfo info = new PetInfo(data);
            ii.Init(info, 0);
            ii.EnableDrag();
            if (reward.Num == "0" || string.IsNullOrEmpty(reward.Num))
            {
                reward.Num = "1";
            }
            // Counts are cleared in the preview; the reward's name goes into the label instead.
            ii.SetCount(string.Empty);
            text.text = TEXT.MESSAGE("FamilyDungeonReward" + tip) + COLOR_CARD.NQualityColor(info.Quality) + info.Name + COLOR.NEnd;
        }
        else
        {
                DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Card", ID);

            CardInfo info = new CardInfo(data);
            ii.Init(info);
            ii.EnableDrag();
            ii.SetCount(string.Empty);

            text.text = TEXT.MESSAGE("FamilyDungeonReward"+tip) + COLOR_CARD.NQualityColor(info.Quality) + info.Name + COLOR.NEnd;
        }
        // Icons are shown at 0.6 scale, and the UIGrid on the slot's parent is repositioned after
        // each reward.
        ii.transform.localScale = Vector3.one * 0.6f;
        
        grid.parent.GetComponent<UIGrid>().Reposition();
    }

    private void ClearGrid(Transform grid)
    {
        while (grid.childCount > 0)
        {
            GameObject.DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }

    void OnCloseBtnClick(GameObject go)
    {
        // Hides first, then asks Panel_FamilyDungeonEntry to restore its model.
        SetVisible(false);

        UI.GetPanel<Panel_FamilyDungeonEntry>().RecoveryModel();
    }
}
