// One team dungeon of a grade on Panel_TeamDungeonItem; a click
// looks up the teams for it (Panel_TeamNormalDungeon opens with them).
using System.Collections.Generic;
using UnityEngine;

public class ListItem_TeamDungeonItem : MonoBehaviour
{
    public int Index;
    private DungeonInfo mInfo;
    private Dictionary<string, UILabel> mLabels;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
    }

    public void OnInvalidate(DungeonInfo info, int index)
    {
        mInfo = info;
        Index = index;
        mLabels["Name"].text = info.Name;
        mLabels["Level"].text = info.LevelReq.ToString();
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    void OnClick(GameObject go)
    {
        if (mInfo == null)
            return;
        if (!mInfo.CanEnter)
        {
            PLAYER.ShowLimitInfomation(mInfo);
            return;
        }
        TeamManager.dungeonID = mInfo.ID;
        TeamManager.SetTeamType(mInfo.SceneID);
        TeamManager.GetTeamTypeList(mInfo.SceneID);
    }
}
