// The list of towns (Zone rows with Town = 1); a tap
// warps the player there like the world map does.
using UnityEngine;

public class Panel_TownPortal : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_TownPortal>(this);
        UIEventListener.Get(transform.FindChild("Button_Close").gameObject).onClick += go => SetVisible(false);
    }

    protected override void OnOpen()
    {
        // The town list is rebuilt from the Zone table on every open.
        Transform grid = transform.FindChild("ScrollView/Grid");
        for (int i = grid.childCount - 1; i >= 0; i--)
            Destroy(grid.GetChild(i).gameObject);
        int n = 0;
        foreach (DataProperty.Data zone in DataProperty.DataListManager.inst.GetDataList("Zone").AllData.Values)
        {
            if (zone.GetInt("Town") != 1)
                continue;
            GameObject go = OBJ.CreateObject("UI/ListItem/ListItem_TownPortal", grid, true);
            // The row's name stores the zone ID, which OnTownClick parses back.
            go.name = zone.ID.ToString();
            go.transform.localPosition = new Vector3(0f, -80f * n++, 0f);
            // The row's first UILabel gets the zone's mapName.
            go.GetComponentInChildren<UILabel>().text = zone.GetString("mapName");
            UIEventListener.Get(go).onClick += OnTownClick;
        }
    }

    private void OnTownClick(GameObject go)
    {
        int zoneId = int.Parse(go.name);
        // Nothing happens for the zone the player is already in, or when there is no current
        // actor.
        if (zoneId == Singleton<MapManager>.inst.zoneID || PLAYER.CurrentActor == null)
            return;
        SetVisible(false);
        // The target zone and the Start wrap status are set before the actor is switched into the
        // WRAP state.
        PLAYER.WrapToWorldMapIndex = zoneId;
        PLAYER.CurrentActorInfo.WrapInfo = Share.Actor_Info.QuestWrapStatus.Start;
        PLAYER.CurrentActor.ChangeState(Util.CharacterState.WRAP, true);
    }
}
