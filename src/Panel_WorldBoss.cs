/*
 * Lists team boss dungeons grouped under level tabs. On open, InitDungeonInfo renames and labels
 * one tab for each entry of PLAYER.teamBossDungeonDic. The first toggle is then selected so that
 * OnTogValueChanged fills the grid with one ListItem_WorldBoss for each dungeon under the key read
 * from that tab's name. Widget_WorldBoss feeds the timer label through the OnRefreshTimer
 * callback, which is set on open and cleared on close. Help and mask clicks show and hide the
 * detail panel.
 */
using System.Collections.Generic;
using UnityEngine;
using DataProperty;

public class Panel_WorldBoss : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    private Transform tabGroup;
    private UIToggle[] togAry;
    private UIGrid grid;
    private UIGrid rewardGrid;
    private GameObject detailPanel;

    public Panel_WorldBoss() : base()
    {
    }

    public void OnTogValueChanged()
    {
        // InitDungeonInfo names each tab "min-max" or "min", so the part before the dash is the
        // minimum level. For example, "30-49" gives 30, which is then used as the key into
        // PLAYER.teamBossDungeonDic.
        int dayIndex = ZALVEROUtil.ToInt(UIToggle.current.name.Split('-')[0]);
        // The background label is hidden while the tab is checked and shown again when it is
        // unchecked.
        UIToggle.current.transform.Find("Background/tab").GetComponent<UILabel>().enabled = !UIToggle.current.value;
 
        // onChange fires both for the toggle being cleared and for the one being set, and only the
        // newly selected tab rebuilds the grid.
        if (UIToggle.current.value == true)
        {
            if (PLAYER.teamBossDungeonDic.ContainsKey(dayIndex))
            {
                ClearGrid();
                foreach (var teamBossDungeon in PLAYER.teamBossDungeonDic[dayIndex])
                {
                    var item = UI.CreateListItem<ListItem_WorldBoss>(grid.transform, Vector3.zero);
                    item.Init(teamBossDungeon);
                }
                grid.Reposition();
            }
        }
    }
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_WorldBoss>(this);

        mLabels	= UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        tabGroup = transform.Find("tabGroup");
        togAry = tabGroup.GetComponentsInChildren<UIToggle>();
        foreach (UIToggle tog in togAry)
            EventDelegate.Add(tog.onChange, OnTogValueChanged);
        grid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
        detailPanel = transform.Find("DetailPanel").gameObject;

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Help"].gameObject).onClick = OnClickHelp;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseHelp;
    }

    protected override void OnOpen()
    {
        mLabels["Timer"].text = string.Empty;
        // The widget calls this delegate to push countdown text. OnClickClose sets it back to
        // null.
        Widget_WorldBoss.OnRefreshTimer = UpdateTimer;
        InitDungeonInfo();
        // If the first toggle is already on, setting value to true would raise no change event. So
        // the handler is called directly, with UIToggle.current pointed at that toggle for the
        // call and restored afterwards.
        if (togAry[0].value)
        {
            var prevToggle = UIToggle.current;
            UIToggle.current = togAry[0];
            OnTogValueChanged();
            UIToggle.current = prevToggle;
        }
        else
        {
            togAry[0].value = true;
        }

        OnInvalidate();
    }

    void UpdateTimer(string text)
    {
        mLabels["Timer"].text = TEXT.LABEL("BossComeTime") + text;
    }

    private void InitDungeonInfo()
    {
        int index = 0;
        foreach (var dic in PLAYER.teamBossDungeonDic)
        {
            // Tabs are matched to dictionary entries by position, so the tab group needs at least
            // as many children as there are entries. Each entry's first dungeon supplies the level
            // range.
            var tabTran = tabGroup.GetChild(index);
            var bgTab = tabTran.Find("Background/tab").GetComponent<UILabel>();
            var ckTab = tabTran.Find("Checkmark/tab").GetComponent<UILabel>();
            // A MaxLevelReq of zero or less means no upper bound. In that case the tab is named
            // with the minimum alone and shows "Lv" plus the minimum plus the Above label.
            if (dic.Value[0].MaxLevelReq > 0) 
            {
                tabTran.name = dic.Value[0].MinLevelReq + "-" + dic.Value[0].MaxLevelReq;
                var str = TEXT.LABEL("Lv") + dic.Value[0].MinLevelReq + "-" + dic.Value[0].MaxLevelReq;
                ckTab.text = str;
                bgTab.text = str;
            }
            else 
            {
                tabTran.name = dic.Value[0].MinLevelReq.ToString();
                var str = TEXT.LABEL("Lv") + dic.Value[0].MinLevelReq + TEXT.LABEL("Above");
                ckTab.text = str;
                bgTab.text = str;
            }
            index++;
        }
        mLabels["DetailTitle"].text = TEXT.LABEL("TeamBossHelpTitle");
        mLabels["Detail"].text = TEXT.LABEL("TeamBossHelpDetail");
        detailPanel.SetActive(false);
    }

    void ClearGrid()
    {
        // DestroyImmediate removes the child at once, so childCount drops on each pass. A deferred
        // Destroy would leave the count unchanged and the loop would never end.
        while (grid.transform.childCount > 0)
        {
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }
    }

    protected override void OnInvalidate()
    {
    }

    void OnClickClose(GameObject go)
    {
        Widget_WorldBoss.OnRefreshTimer = null;
        StopAllCoroutines();
        SetVisible(false, false);
    }

    private void OnClickHelp(GameObject go) 
    {
        detailPanel.SetActive(true);
    }

    private void OnCloseHelp(GameObject go) 
    {
        detailPanel.SetActive(false);
    }
}
