// The camp window. Tab 0 is the player's camp (name, title, prestige, totems, election, worship, fame, the switch), tab 1 the family page (the family list with search and create, or the player's own family).
using System.Collections.Generic;
using UnityEngine;

public class Panel_Camp : IPanel
{
    /// <summary>
    /// Which tab Init last showed, 0 camp or 1 family; ShowFamilyList and ShowFamilyDetail drop
    /// their data unless it is 1, so family data that arrives after the player went back to the
    /// camp tab changes nothing.
    /// </summary>
    public int tabIndex;
    Transform mCampPage;
    Transform mFamilyPage;
    UIGrid mFamilyGrid;
    UIInput mSearchInput;

    /// <summary>
    /// Caches the two pages, the family grid and the search field, and wires every button; the two
    /// tab buttons go through Init, the one place the pages switch.
    /// </summary>
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Camp>(this);
        mCampPage = transform.Find("Camp");
        mFamilyPage = transform.Find("Family");
        mFamilyGrid = transform.Find("Family/List/ScrollView/Grid").GetComponent<UIGrid>();
        mSearchInput = transform.Find("Family/List/Search/Input").GetComponent<UIInput>();

        UIEventListener.Get(transform.Find("Tab/Camp").gameObject).onClick = delegate { Init(0); };
        UIEventListener.Get(transform.Find("Tab/Family").gameObject).onClick = delegate { Init(1); };
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false); };
        UIEventListener.Get(transform.Find("Camp/Energy").gameObject).onClick = OnEnergyClick;
        UIEventListener.Get(transform.Find("Camp/Vote").gameObject).onClick = delegate { CampManager.OpenElection(1); };
        UIEventListener.Get(transform.Find("Camp/Worship").gameObject).onClick = delegate { CampManager.OpenWorship(); };
        UIEventListener.Get(transform.Find("Camp/Celebrity").gameObject).onClick = delegate { CampManager.OpenCelebrity(); };
        UIEventListener.Get(transform.Find("Camp/Change").gameObject).onClick = delegate { var select = UI.GetPanel<Panel_CampSelect>(); select.Init(false); select.SetVisible(true); };   // the switch: Panel_CampSelect's joined layout
        // Search sends whatever is typed, empty text included; Refresh below asks for the whole
        // list again.
        UIEventListener.Get(transform.Find("Family/List/Search/Button").gameObject).onClick = delegate { FamilyManager.Inst.Search(mSearchInput.value); };
        UIEventListener.Get(transform.Find("Family/List/Create").gameObject).onClick = OnCreateClick;
        UIEventListener.Get(transform.Find("Family/List/Refresh").gameObject).onClick = delegate { FamilyManager.Inst.Open(); };
    }

    /// <summary>
    /// Shows exactly one page; the camp page is filled at once, while on the family page the list
    /// stays hidden until ShowFamilyList turns it on again or ShowFamilyDetail shows a detail
    /// instead.
    /// </summary>
    public void Init(int tab)
    {
        tabIndex = tab;
        mCampPage.gameObject.SetActive(tab == 0);
        mFamilyPage.gameObject.SetActive(tab == 1);
        if (tab == 0)
        {
            // The detail is a panel of its own, so it must be hidden here or it would stay over
            // the camp page.
            HideFamilyDetail();
            ShowCamp();
        }
        else
        {
            transform.Find("Family/List").gameObject.SetActive(false);
            FamilyManager.Inst.Open();
        }
    }

    void ShowCamp()
    {
        // With no camp the name is empty and the totem rows keep their old text, but peerage and
        // prestige are still written.
        Camp camp = CampManager.CurCamp;
        SetLabel("Camp/Name", camp != null ? camp.Name : string.Empty);
        SetLabel("Camp/Peerage", CampManager.CampLvName);
        SetLabel("Camp/Prestige", TEXT.LABEL("Coin5") + ":" + PLAYER.Currrencise[CurrenciesType.Prestige]);
        if (camp == null)
            return;
        // Totem i fills the slot named by its index, e.g. the third totem writes
        // "Camp/Totems/2/Name" and "Camp/Totems/2/Energy".
        for (int i = 0; i < camp.totemList.Count; i++)
        {
            SetLabel("Camp/Totems/" + i + "/Name", camp.totemList[i].Name);
            SetLabel("Camp/Totems/" + i + "/Energy", camp.totemList[i].EnergyCnt.ToString());
        }
    }

    // The family page's detail is a panel of its own: it goes with the family tab and the window.
    protected override void OnClose()
    {
        HideFamilyDetail();
    }

    /// <summary>
    /// Hides the detail only if that panel already exists, so closing the window or switching tabs
    /// never has to get one.
    /// </summary>
    void HideFamilyDetail()
    {
        if (UI.GetPanelExist<Panel_FamilyDetail>())
            UI.GetPanel<Panel_FamilyDetail>().SetVisible(false, false);
    }

    void SetLabel(string path, string text)
    {
        transform.Find(path).GetComponent<UILabel>().text = text;
    }

    /// <summary>
    /// Reuses grid rows before making new ones and hides the rest: with 3 rows and 5 families rows
    /// 0-2 are refilled and 2 are created; with 1 family row 0 is refilled and rows 1-2 are hidden.
    /// </summary>
    public void ShowFamilyList(List<FamilyInfo> list)
    {
        if (tabIndex != 1)
            return;
        transform.Find("Family/List").gameObject.SetActive(true);
        UI.GetPanel<Panel_FamilyDetail>().SetVisible(false, false);
        int cnt = mFamilyGrid.transform.childCount;
        int i = 0;
        for (; i < list.Count; i++)
        {
            ListItem_FamilyItem item = i < cnt ? mFamilyGrid.transform.GetChild(i).GetComponent<ListItem_FamilyItem>()
                : UI.CreateListItem<ListItem_FamilyItem>(mFamilyGrid.transform, Vector3.zero, null, "UI/ListItem/Family/");
            item.gameObject.SetActive(true);
            item.Init(list[i]);
        }
        for (; i < cnt; i++)
            mFamilyGrid.transform.GetChild(i).gameObject.SetActive(false);
        mFamilyGrid.Reposition();
    }

    /// <summary>
    /// Shows one family in place of the list, the apply button's state taken from
    /// FamilyManager.Inst.HasApplyEvent.
    /// </summary>
    public void ShowFamilyDetail(FamilyInfo info)
    {
        if (tabIndex != 1)
            return;
        transform.Find("Family/List").gameObject.SetActive(false);
        Panel_FamilyDetail panel = UI.GetPanel<Panel_FamilyDetail>();
        panel.SetVisible(true, false);
        panel.Init(info);
        panel.UpdateApplyBtnEvent(FamilyManager.Inst.HasApplyEvent);
    }

    void OnCreateClick(GameObject obj)
    {
        // -1 means no family here; any other id blocks creating and shows a floating message.
        if (FamilyManager.Inst.RealTimeFamilyId != -1)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyAlreadyIn"), 100);
            return;
        }
        UI.GetPanel<Panel_FamilyCreate>().SetVisible(true);
    }

    /// <summary>
    /// Does nothing without a camp; otherwise the camp window hides itself before the energy panel
    /// opens.
    /// </summary>
    void OnEnergyClick(GameObject obj)
    {
        if (CampManager.CurCamp == null)
            return;
        SetVisible(false, false);
        Panel_CampEnergy energy = UI.GetPanel<Panel_CampEnergy>();
        energy.Init(CampManager.CurCamp.totemList[0], 0);   // the first totem; its tab's toggle starts on the panel's first frame
        energy.SetVisible(true);
    }

    /// <summary>
    /// tab is the child's name under Tab, such as "Camp" or "Family"; its red dot is turned on or
    /// off.
    /// </summary>
    public void UpdateTabRed(string tab, bool enable)
    {
        transform.Find("Tab/" + tab + "/Sprite_Red").gameObject.SetActive(enable);
    }

    /// <summary>
    /// index is the totem slot, numbered as in ShowCamp.
    /// </summary>
    public void UpdateChargeRed(int index, bool enable)
    {
        transform.Find("Camp/Totems/" + index + "/Sprite_Red").gameObject.SetActive(enable);
    }

    /// <summary>
    /// Reaches the detail only while it is visible; otherwise nothing changes, and ShowFamilyDetail
    /// reads HasApplyEvent itself when it opens the detail.
    /// </summary>
    public void UpdateFamilyApplyBtn(bool enable)
    {
        if (UI.IsPanelVisible<Panel_FamilyDetail>())
            UI.GetPanel<Panel_FamilyDetail>().UpdateApplyBtnEvent(enable);
    }
}
