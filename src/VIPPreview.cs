// The privileges view of Panel_VIP: one VIP level's privileges and its level reward, stepped
using UnityEngine;

// with the arrows; the reward is claimed once the player's VIP level reaches it.
public class VIPPreview : MonoBehaviour
{
    private UILabel title;
    private UILabel desc;
    private UISprite getBtn;
    /// <summary>
    /// Level shown; -1 until Init sets it.
    /// </summary>
    private int curLevel = -1;

    void Awake()
    {
        title = transform.Find("Label_Title").GetComponent<UILabel>();
        desc = transform.Find("Label_Desc").GetComponent<UILabel>();
        getBtn = transform.Find("Sprite_Get").GetComponent<UISprite>();
        // The arrows pass values outside the range, and UpdateTitle's clamp keeps the view between
        // 1 and MaxLevel.
        UIEventListener.Get(transform.Find("Sprite_Left").gameObject).onClick = go => UpdateTitle(curLevel - 1);
        UIEventListener.Get(transform.Find("Sprite_Right").gameObject).onClick = go => UpdateTitle(curLevel + 1);
        UIEventListener.Get(getBtn.gameObject).onClick = OnGetClick;
    }

    public void Init()
    {
        // Opens on the player's VIP level, and on level 1 for a player without VIP.
        curLevel = Mathf.Max(1, VIPManager.Inst.VIPLevel);
        UpdateTitle(-1);
    }

    /// <summary>Shows a level; -1 shows the level already shown.</summary>
    public void UpdateTitle(int level)
    {
        VIPManager manager = VIPManager.Inst;
        if (level >= 0)
            curLevel = level;
        // The upper bound is never below 1, so an empty VIP table still shows level 1. Example:
        // MaxLevel 15 and a request for 16 show 15.
        curLevel = Mathf.Clamp(curLevel, 1, Mathf.Max(1, manager.MaxLevel));
        title.text = string.Format(TEXT.LABEL("VIPPreviewTitle"), curLevel);
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("VIP", curLevel);
        desc.text = data != null ? data.GetString("Desc") : string.Empty;
        VIPInfo info;
        bool obtained = manager.VIP.TryGetValue(curLevel, out info) && info.Obtain;
        // The button is grey when the reward is claimed or the level is above the player's; the
        // same rules gate OnGetClick.
        getBtn.spriteName = obtained || curLevel > manager.VIPLevel ? "grayBtn" : "green_btn";
    }

    private void OnGetClick(GameObject go)
    {
        VIPManager manager = VIPManager.Inst;
        VIPInfo info;
        // Levels without VIP reward data do nothing on click.
        if (!manager.VIP.TryGetValue(curLevel, out info))
            return;
        if (curLevel > manager.VIPLevel)
        {
            UI.FloatingBox(TEXT.MESSAGE("VIPLevelNotEnough"));
            return;
        }
        if (info.Obtain)
        {
            UI.FloatingBox(TEXT.MESSAGE("VIPRewardObtained"));
            return;
        }
        // The claimed level is recorded on the manager before the request is sent, and UI.Wait
        // runs first.
        manager.obtainVIPLevel = curLevel;
        UI.Wait();
        NET.GAME_REQ.Request_GetVIPReward(curLevel);
    }
}
