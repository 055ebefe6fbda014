/*
 * Fills an activity's detail popup from a data row and passes the Join click back to the list
 * entry that opened it. Init sets the labels and decides whether Join can be clicked. OnAwake must
 * run before Init, because Init reads the cached label and sprite dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;

public class Panel_ActivityDetail : IPanel
{
    Dictionary<string, UILabel> mLabels = null;
    Dictionary<string, UISprite> mSprites = null;
    ListItem_ActivityEntry item = null;

    /// <summary>
    /// While grid is null, returns this panel's depth plus two. That is the same offset OnSetDepth
    /// gives the scroll panel when grid exists.
    /// </summary>
    public int Depth
    {
        get
        {
            if (grid == null)
                return this.GetComponent<UIPanel>().depth + 2;
            return grid.parent.GetComponent<UIPanel>().depth;
        }
    }
    Transform grid = null;
    public void Init(ListItem_ActivityEntry item, Data data, int curCount)
    {
        this.item = item;
        UI.UpdateItemIconSprite(mSprites["Icon"], data.GetString("Atlas"), data.GetString("Icon"));
        mLabels["Title"].text = data.GetString("ActivityName");
        mLabels["Time"].text = TEXT.LABEL(5191);
        mLabels["TimeValue"].text = data.GetString("TimeDesp");
        mLabels["Type"].text = "[E7D9C7]" + TEXT.LABEL(5190) + "[-]" + data.GetString("TypeDesp");
        mLabels["Level"].text = TEXT.LABEL(5189) + data.GetInt("OpenLevel");
        mLabels["Desc"].text = TEXT.LABEL(5188);
        mLabels["DescValue"].text = data.GetString("Description");
        mLabels["Count"].text = TEXT.LABEL(5187) + curCount + "/" + data.GetInt("CountMax");
        mLabels["RewardValue"].text = data.GetString("Reward");
        // OpenTime holds hours and minutes split by a colon, applied to the server's current date.
        // For example, "20:30" at a server time of 19:00 makes isTestTime true, so Join stays
        // disabled. An empty OpenTime skips the check.
        bool isTestTime = false;
        if (!string.IsNullOrEmpty(data.GetString("OpenTime")))
        {
            var serverTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            var openTime = new System.DateTime(serverTime.Year, serverTime.Month, serverTime.Day,
                ZALVEROUtil.ToInt( data.GetString("OpenTime").Split(':')[0]), ZALVEROUtil.ToInt( data.GetString("OpenTime").Split(':')[1]), 0);
            isTestTime = serverTime < openTime;
        }


        // Greying Join also turns off its collider, so clicks never reach OnClickJoin while the
        // player is under OpenLevel or before the opening time.
        if (PLAYER.CurrentActorInfo.level < data.GetInt("OpenLevel") || isTestTime)
        {
            mSprites["Join"].spriteName = "btn_new_gray";
            mSprites["Join"].collider.enabled = false;
            mLabels["Join"].effectColor = COLOR.EffColor_Gray;
        }
        else
        {
            mSprites["Join"].spriteName = "btn_new_red";
            mSprites["Join"].collider.enabled = true;
            mLabels["Join"].effectColor = COLOR.EffColor_Red;
        }
    }

    protected override void OnAwake()
    {
        UI.AddPanel(this);
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Join"].gameObject).onClick = OnClickJoin;
    }

    protected override void OnSetDepth()
    {
        if (grid != null)
            grid.parent.GetComponent<UIPanel>().depth = this.GetComponent<UIPanel>().depth + 2;
    }

    protected override void OnInvalidate()
    {

    }
    void ClearGrid()
    {
        while (grid.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }
    void OnClickClose(GameObject go)
    {
        SetVisible(false);
    }
    void OnClickJoin(GameObject go)
    {
        // Needs Init to have stored the entry. The entry handles the join, and then this popup
        // hides.
        item.OnJoinClick(null);
        SetVisible(false);
    }
}
