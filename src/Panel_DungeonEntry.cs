// One dungeon (ID) with its stars and entries left; enter it,
// sweep a passed one (once or ten times, the results listed), buy its entries again or stamina.
using System.Collections.Generic;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class Panel_DungeonEntry : IPanel
{
    /// <summary>
    /// The dungeon shown; set by the caller before showing, and every lookup below goes through it.
    /// </summary>
    public int ID;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Transform mRaidGrid;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_DungeonEntry>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mRaidGrid = transform.Find("Raids/Grid");
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(mSprites["Enter"].gameObject).onClick = OnEnterClick;
        UIEventListener.Get(mSprites["Raid1"].gameObject).onClick = go => Raid(1);
        UIEventListener.Get(mSprites["Raid10"].gameObject).onClick = go => Raid(10);
        // Reset and stamina send their requests with no check here.
        UIEventListener.Get(mSprites["Reset"].gameObject).onClick = go => NET.GAME_REQ.Request_DungeonResetEnterNum(ID);
        UIEventListener.Get(mSprites["Stamina"].gameObject).onClick = go => NET.GAME_REQ.Request_DungeonStamina(PLAYER.CurrentActorInfo.uid);
    }

    /// <summary>
    /// Looked up again on each use, so it follows changes PLAYER makes to the dungeon data.
    /// </summary>
    private DungeonInfo Info { get { return PLAYER.GetDungeonInfo(ID); } }

    /// <summary>The Stage row's MaxNumber column: entries a day (none means no limit).</summary>
    private int MaxNumber { get { return Info.DungeonData.GetInt("MaxNumber"); } }

    protected override void OnInvalidate()
    {
        DungeonInfo info = Info;
        if (info == null)
            return;
        mLabels["Name"].text = info.Name;
        mLabels["Star"].text = info.StarNum + "/3";
        mLabels["Level"].text = info.LevelReq.ToString();
        // Entries left over the limit: limit 5 with 2 used reads "3/5"; with no limit the label is
        // empty.
        mLabels["Count"].text = MaxNumber > 0 ? (MaxNumber - info.CurrentNumber) + "/" + MaxNumber : string.Empty;
    }

    private void OnEnterClick(GameObject go)
    {
        // Checks run in order: an unknown dungeon does nothing, a locked one shows its limit, used
        // up entries show a message, and only then does the wait screen appear and the enter
        // request go out.
        DungeonInfo info = Info;
        if (info == null || !info.CanEnter)
        {
            if (info != null)
                PLAYER.ShowLimitInfomation(info);
            return;
        }
        if (MaxNumber > 0 && info.CurrentNumber >= MaxNumber)
        {
            UI.FloatingBox(TEXT.MESSAGE("DungeonNotEnough"));
            return;
        }
        UI.Wait(true, null);
        NET.GAME_REQ.Request_EnterDungeon(ID, PLAYER.CurrentActorInfo.uid, PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon);
    }

    /// <summary>Only a dungeon passed with three stars is swept.</summary>
    private void Raid(int times)
    {
        if (Info == null || Info.StarNum < 3)
        {
            UI.FloatingBox(TEXT.MESSAGE("DungeonRaids_FAIL_NO_STAR"));
            return;
        }
        UI.Wait(true, null);
        NET.GAME_REQ.Request_DungeonRaids(ID, times);
    }

    /// <summary>
    /// Rebuilds the result list, one row per raid, splitting rewards: id 1 becomes the row's EXP
    /// text, id 3 its GOLD text, any other an icon.
    /// </summary>
    public void ShowRaids(PKS_ZC_DUNGEON_RAIDS msg)
    {
        // DestroyImmediate so childCount falls during the loop; a deferred Destroy would keep it
        // at its value.
        while (mRaidGrid.childCount > 0)
            Object.DestroyImmediate(mRaidGrid.GetChild(0).gameObject);
        for (int i = 0; i < msg.Raids.Count; i++)
        {
            ListItem_DungeonWipeResNew item = UI.CreateListItem<ListItem_DungeonWipeResNew>(mRaidGrid, Vector3.zero, null, "UI/ListItem/Dungeon/");
            item.ID = i;
            foreach (PKS_ZC_REWARD_ITEM reward in msg.Raids[i].Rewards)
            {
                if (reward.RewardId == 1)
                    item.EXP = reward.Number.ToString();
                else if (reward.RewardId == 3)
                    item.GOLD = reward.Number.ToString();
                else
                    item.IconList.Add(PLAYER.ParseReward(reward.RewardId.ToString(), reward.Number));
            }
            item.OnAvalidate();
        }
        mRaidGrid.GetComponent<UIGrid>().Reposition();
        // The entry count is raised locally by the number of raids, e.g. ten raids with 2 used
        // gives 12, and Invalidate redraws the labels from it.
        if (Info != null)
            Info.CurrentNumber += msg.Raids.Count;
        Invalidate();
    }
}
