// One stage of the family dungeon list (name, state, boss blood, red dot); a click opens its entry panel.
using UnityEngine;

public class ListItem_FamilyDungeonItem : MonoBehaviour
{
    public int Index;
    public DungeonInfo Info;

    void OnClick(GameObject obj)
    {
        // Clicks do nothing until OnInvalidate has set Info.
        if (Info == null)
            return;
        if (Info.DungeonStat == DungeonInfo.Stat.Lock)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyDungeonLock"), 100);
            return;
        }
        // Only stages that are not locked request their data; locked stages show a message
        // instead.
        FamilyDungeonManager.Inst.RequestDungeonInfo(Info.ID);
    }

    public void OnInvalidate(DungeonInfo info, int index)
    {
        Info = info;
        Index = index;
        transform.Find("Name").GetComponent<UILabel>().text = info.DungeonData != null ? info.DungeonData.Name : info.ID.ToString();
        FamilyDungeonManager.FamilyDungeonInfo fInfo;
        // The blood label is only written when the manager holds info for this id. Otherwise it
        // keeps whatever text it had.
        if (FamilyDungeonManager.Inst.Infos.TryGetValue(info.ID, out fInfo))
            transform.Find("Blood").GetComponent<UILabel>().text = fInfo.RestBlood + "/" + fInfo.MaxBlood;
        transform.Find("Lock").gameObject.SetActive(info.DungeonStat == DungeonInfo.Stat.Lock);
        UpdateRedEvent();
        // onClick is assigned rather than added, so repeated OnInvalidate calls keep a single
        // handler.
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    public void UpdateRedEvent()
    {
        FamilyDungeonManager.FamilyDungeonInfo fInfo;
        // The red dot shows when the boss blood is at 0 and the reward is not taken yet. A stage
        // without info shows no dot.
        bool red = Info != null && FamilyDungeonManager.Inst.Infos.TryGetValue(Info.ID, out fInfo)
            && fInfo.RestBlood == 0 && !fInfo.RewardGot;
        transform.Find("Sprite_Red").gameObject.SetActive(red);
    }
}
