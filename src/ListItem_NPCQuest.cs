// One quest row of Panel_NPCHistory (wired in its prefab).
using UnityEngine;

public class ListItem_NPCQuest : MonoBehaviour
{
    public UILabel questName;
    public UILabel startTime;
    public UILabel endTime;
    public UILabel questItem;
    public UILabel rewardGold;
    public UILabel rewardEXP;
    public UILabel rewardCard;
}
