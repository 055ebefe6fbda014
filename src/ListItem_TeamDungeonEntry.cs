// One team dungeon grade (set in the prefab) on Panel_TeamDungeon;
// a click opens its dungeons on Panel_TeamDungeonItem.
using System.Collections.Generic;
using UnityEngine;

public class ListItem_TeamDungeonEntry : MonoBehaviour
{
    public DungeonCharacterGrade grade = DungeonCharacterGrade.DCG_TEAM_NORMAL_1;
    private Dictionary<string, UILabel> mLabels;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    public void OnInvalidate()
    {
        int mode = (int)grade;
        int count = PLAYER.DungeonList.ContainsKey(mode) ? PLAYER.DungeonList[mode].List.Count : 0;
        mLabels["Count"].text = count.ToString();
    }

    void OnClick(GameObject go)
    {
        Panel_TeamDungeonItem panel = UI.GetPanel<Panel_TeamDungeonItem>();
        panel.SetVisible(true);
        panel.Init((int)grade);
    }
}
