/*
 * Shows the player's own family: header labels, a member list, a text area that switches between
 * announcement and declaration, and buttons that open other panels or send requests through
 * FamilyManager. OnAwake caches labels and sprites by name, wires the buttons and registers two
 * currency callbacks. Init must run with a FamilyInfo before the text tabs are used, because
 * SwitchWordMode reads mInfo. Contribution changes reach the panel through those currency
 * callbacks, which update both the player's member record and the family total held by the
 * manager, then redraw the label and the player's own row. Saving text sends the string and sets a
 * manager callback that closes the editor and shows the returned text.
 */
using DataProperty;
using System.Collections.Generic;
using UnityEngine;

public class Panel_FamilyDetail : IPanel
{
    /// <summary>
    /// UI elements under this panel, looked up by name keys such as "Word" or "Confirm" everywhere
    /// below.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Family passed to Init; SwitchWordMode reads its announcement and declaration from here.
    /// </summary>
    FamilyInfo mInfo;
    UIGrid mMemGrid;
    UIScrollView mScrollView;
    UIInput mWordInput;
    FamilyManager mManager;
    /// <summary>
    /// Row in the member grid for the current player, found by uid in UpdateGrid and re-initialised
    /// whenever contribution changes.
    /// </summary>
    ListItem_FamilyMem mOwnerMem;

    protected override void OnAwake()
    {
        UI.AddPanel(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mMemGrid = transform.Find("Right/ScrollView/Grid").GetComponent<UIGrid>();
        mWordInput = transform.Find("Left/Word/Input").GetComponent<UIInput>();
        mScrollView = transform.Find("Right/ScrollView").GetComponent<UIScrollView>();

        UIEventListener.Get(mSprites["Quit"].gameObject).onClick = OnQuitClick;
        UIEventListener.Get(mSprites["Practice"].gameObject).onClick = OnPracticeClick;
        UIEventListener.Get(mSprites["Bless"].gameObject).onClick = OnBlessClick;
        UIEventListener.Get(mSprites["Battle"].gameObject).onClick = OnBattleClick;
        UIEventListener.Get(mSprites["ApplyList"].gameObject).onClick = OnApplyListClick;
        UIEventListener.Get(mSprites["Home"].gameObject).onClick = OnFamilyDungeonClick;
        UIEventListener.Get(mSprites["Word"].gameObject).onClick = OnWordClick;
        UIEventListener.Get(mSprites["Announce"].gameObject).onClick = OnAnnounceClick;
        UIEventListener.Get(mSprites["Edit"].gameObject).onClick = OnEditClick;
        UIEventListener.Get(mSprites["Confirm"].gameObject).onClick = OnSaveConfirm;
        UIEventListener.Get(mSprites["Cancel"].gameObject).onClick = OnSaveCancel;

        // The editor controls start hidden; only OnEditClick shows them and BackFromEdit hides
        // them again.
        mSprites["Confirm"].gameObject.SetActive(false);
        mSprites["Cancel"].gameObject.SetActive(false);
        mWordInput.gameObject.SetActive(false);

        mManager = FamilyManager.Inst;

        mScrollView.onDragFinished = OnDragFinish;

        // Each callback receives the old and new currency amount and is registered under this
        // GameObject's instance ID.
        PLAYER.RegisterCoinTask(CurrenciesType.FamilyContribution, UpdateContribution, gameObject.GetInstanceID());
        PLAYER.RegisterCoinTask(CurrenciesType.FamilyFreezeContribution, UpdateUnlockContribution, gameObject.GetInstanceID());

        // Home follows the family switch alone, while the battle check below runs second, so
        // Battle's final visibility depends only on IsFamilyBattleEnable.
        if (CFG.IsFamilyEnable())
        {
            mSprites["Battle"].gameObject.SetActive(true);
            mSprites["Home"].gameObject.SetActive(true);
        }
        else
        {
            mSprites["Battle"].gameObject.SetActive(false);
            mSprites["Home"].gameObject.SetActive(false);
        }
        if (CFG.IsFamilyBattleEnable())
        {
            mSprites["Battle"].gameObject.SetActive(true);
        }
        else
        {
            mSprites["Battle"].gameObject.SetActive(false);
        }
    }

    public void UpdateFamilyDungeonRedEvent()
    {
        bool a = FamilyDungeonManager.Inst.RedEvent;
        // Toggles the red-dot child of the Home button to match the dungeon manager's flag.
        mSprites["Home"].transform.FindChild("Sprite_Red").gameObject.SetActive(a);
    }

    public void ResetScrollPos()
    {
        // Puts the clip offset and the scroll view position back to fixed starting values.
        mScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 21);
        mScrollView.transform.localPosition = new Vector3(-35, -59, 0);
    }

    void OnDragFinish()
    {
        Vector2 offset = mScrollView.GetComponent<UIPanel>().clipOffset;
        SpringPanel sp = mScrollView.gameObject.GetComponent<SpringPanel>();

        // Requests the next member page only when the clip offset has gone below zero and a
        // SpringPanel exists and is enabled after the drag.
        if (offset.y < 0 && sp != null && sp.enabled)
        {
            mManager.RequestNextMemberPage(mManager.CurInfo);
        }
    }

    void UpdateContribution( int before, int after )
    {
        // Unity's overloaded null check is true for a destroyed panel, so a callback that fires
        // after destruction, or while the panel is inactive, does nothing.
        if (this == null) { return; }
        if (base.gameObject == null || base.gameObject.activeSelf == false)
        {
            return;
        }
        // Only a rise adds to the member's history, yet the family history takes the delta either
        // way; before 80 and after 50 gives -30, which leaves the member's history unchanged and
        // lowers the family total by 30.
        int delta = after - before;
        if (delta > 0)
        {
            mManager.CurMemInfo.HistoryContribution = mManager.CurMemInfo.HistoryContribution + delta;
        }
        // The member's current contribution is read back from the player's currencies instead of
        // being derived from the delta.
        mManager.CurMemInfo.Contribution = PLAYER.Currrencise[CurrenciesType.FamilyContribution];
        mManager.CurInfo.HistoryContribution += delta;
        mLabels["Contribution"].text = string.Format(TEXT.LABEL("FamilyContribution"),
                                                     mManager.CurInfo.HistoryContribution,
                                                     mManager.CurInfo.NextLevelContribution);
        // Relies on mOwnerMem having been set by UpdateGrid.
        mOwnerMem.Init(mManager.CurMemInfo);
    }

    void UpdateUnlockContribution( int before, int after )
    {
        if (this == null) { return; }
        if (base.gameObject == null || base.gameObject.activeSelf == false)
        {
            return;
        }
        // Unlike UpdateContribution, the delta goes into both histories whatever its sign.
        int delta = after - before;
        mManager.CurMemInfo.HistoryContribution += delta;
        mManager.CurInfo.HistoryContribution += delta;
        mLabels["Contribution"].text = string.Format(TEXT.LABEL("FamilyContribution"),
                                                     mManager.CurInfo.HistoryContribution,
                                                     mManager.CurInfo.NextLevelContribution);
        mOwnerMem.Init(mManager.CurMemInfo);
    }

    public void Init( FamilyInfo info )
    {
        mInfo = info;
        mLabels["Name"].text = mInfo.Name;
        mLabels["Top"].text = string.Format(TEXT.LABEL("FamilyTop"), info.TopOne.Name);
        mLabels["ID"].text = string.Format(TEXT.LABEL("FamilyID"), info.ID);
        mLabels["Level"].text = string.Format(TEXT.LABEL("FamilyLevel"), info.Level);
        mLabels["Member"].text = string.Format(TEXT.LABEL("FamilyMember"), info.TotalMemCnt, info.MaxMem);
        // The next-level target comes from the manager's current family, not from the info
        // argument.
        mLabels["Contribution"].text = string.Format(TEXT.LABEL("FamilyContribution"),
                                                     info.HistoryContribution,
                                                     mManager.CurInfo.NextLevelContribution);
        mLabels["Word"].text = info.Declaration;

        // Edit is shown only when the family head's uid matches the current actor's uid.
        if (mInfo.TopOne.Uid == PLAYER.CurrentActorInfo.uid)
        {
            mSprites["Edit"].gameObject.SetActive(true);
        }
        else
        {
            mSprites["Edit"].gameObject.SetActive(false);
        }

        UpdateGrid(FamilyManager.Inst.GetMemberList(mInfo.MemDic), mMemGrid);

        mLabels["OnLine"].text = TEXT.LABEL("PlayerOnlineAmount") + ":" + mInfo.OnlineCnt;

        mMemGrid.Reposition();

        // When bless was opened from a quest, the camp panel's close callback is taken and cleared
        // before OnBlessClick hides the camp panel. It is then handed to the bless panel, and the
        // flag is reset so this happens once.
        if (mManager.BlessOpenInQuest)
        {
            System.Action cb = UI.GetPanel<Panel_Camp>().OnCloseEvent;
            UI.GetPanel<Panel_Camp>().OnCloseEvent = null;
            OnBlessClick(null);
            mManager.BlessOpenInQuest = false;
            UI.GetPanel<Panel_FamilyBless>().OnCloseEvent = cb;
        }

        // Init always ends on the announcement tab, which overwrites the declaration text set
        // above.
        SwitchWordMode(true);
    }

    public void RefreshMemList()
    {
        mMemGrid.Reposition();
    }

    public void UpdateApplyBtnEvent( bool enable )
    {
        mSprites["ApplyList"].transform.FindChild("Sprite_Red").gameObject.SetActive(enable);
    }

    /// <summary>
    /// Reuses existing grid children as rows and creates only the missing ones. With 3 children and
    /// 5 items, rows 0 to 2 are reused and 2 are created. With 5 children and 3 items, children 3
    /// and 4 are hidden.
    /// </summary>
    void UpdateGrid( List<FamilyMemberInfo> items, UIGrid grid )
    {
        int childCnt = grid.transform.childCount;
        int i = 0;
        for (; i < items.Count; i++)
        {
            ListItem_FamilyMem item;
            if (i < childCnt)
            {
                item = grid.transform.GetChild(i).GetComponent<ListItem_FamilyMem>();
            }
            else
            {
                item = UI.CreateListItem<ListItem_FamilyMem>(grid.transform, Vector3.zero, null, "UI/ListItem/Family/");
            }
            grid.transform.GetChild(i).gameObject.SetActive(true);
            item.gameObject.SetActive(true);

            item.Init(items[i]);

            // Remembers the player's own row so the contribution callbacks can refresh it.
            if (items[i].Uid == mManager.CurMemInfo.Uid)
            {
                mOwnerMem = item;
            }
        }
        for (; i < childCnt; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Closes any open editor before switching, so the text area always shows the tab's stored
    /// text.
    /// </summary>
    void OnAnnounceClick( GameObject obj )
    {
        BackFromEdit();
        SwitchWordMode(false);
    }

    void OnWordClick( GameObject obj )
    {
        BackFromEdit();
        SwitchWordMode(true);
    }

    /// <summary>
    /// Opens the editor only once; the input is prefilled with a localized placeholder, and the
    /// read-only label is hidden while editing.
    /// </summary>
    void OnEditClick( GameObject obj )
    {
        if (!mWordInput.gameObject.activeSelf)
        {
            mWordInput.value = TEXT.LABEL("ContentInput");
            mWordInput.gameObject.SetActive(true);
            mLabels["Word"].gameObject.SetActive(false);
            mSprites["Confirm"].gameObject.SetActive(true);
            mSprites["Cancel"].gameObject.SetActive(true);
        }
    }

    void OnQuitClick( GameObject obj )
    {
        mManager.Quit();
    }

    void OnBlessClick( GameObject obj )
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        UI.GetPanel<Panel_Camp>().SetVisible(false);
        Panel_FamilyBless bless = UI.GetPanel<Panel_FamilyBless>();
        bless.Init(mManager.CurInfo);
        bless.SetVisible(true);
    }

    /// <summary>
    /// Returns to the read view: hides the input and the Confirm and Cancel buttons and shows the
    /// label.
    /// </summary>
    void BackFromEdit()
    {
        mWordInput.gameObject.SetActive(false);
        mLabels["Word"].gameObject.SetActive(true);
        mSprites["Confirm"].gameObject.SetActive(false);
        mSprites["Cancel"].gameObject.SetActive(false);
    }

    /// <summary>
    /// Called back by the manager after a save; closes the editor and shows the string it passes.
    /// </summary>
    void OnSaveCB( string str )
    {
        BackFromEdit();
        mLabels["Word"].text = str;
    }

    void OnSaveConfirm( GameObject obj )
    {
        // The target is chosen from the tab sprite state; either text is rejected above 70
        // characters, so 71 shows an error and sends nothing.
        if (IsDeclarationMode())
        {
            if (mWordInput.value.Length > 70)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyContentError"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                return;
            }
            mManager.SendDeclaration(mWordInput.value);
            // The callback is assigned right after the send; it is what brings the panel back to
            // the read view.
            mManager.OnSaveDeclaration = OnSaveCB;
        }
        else
        {
            if (mWordInput.value.Length > 70)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyNoticeError"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                return;
            }
            mManager.SendAnnounce(mWordInput.value);
            mManager.OnSaveAnnounce = OnSaveCB;
        }
    }

    void OnSaveCancel( GameObject obj )
    {
        BackFromEdit();
    }

    void OnFamilyDungeonClick( GameObject obj )
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);

        int currentFamilyLevel = 0;
        // The family level is checked before the actor level, and each failure shows its own
        // message with the level returned through the out parameter.
        if (!FamilyDungeonManager.Inst.IsFamilyLevelUnlock(FamilyManager.Inst.CurInfo.Level, out currentFamilyLevel))
        {
            UI.FloatingBox(string.Format(TEXT.MESSAGE("FamilyLevelForbidden"), currentFamilyLevel), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        int currentActorLevel = 0;
        if (!FamilyDungeonManager.Inst.IsActorLevelUnlock(out currentActorLevel))
        {
            UI.FloatingBox(string.Format(TEXT.MESSAGE("LevelForbidden"), currentActorLevel), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        FamilyDungeonManager.Inst.RequesetFamilyDungeonInfo();
    }

    void OnApplyListClick( GameObject obj )
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        // The callback is set before the request so the response can open the apply-list panel.
        mManager.OnApplyList = OnApplyListCB;
        mManager.SendRequestApplyList();
    }

    void OnApplyListCB( List<ApplyInfo> list )
    {
        Panel_FamilyApplyList panel = UI.GetPanel<Panel_FamilyApplyList>();
        panel.Init(list);
        panel.SetVisible(true);
    }

    void OnBattleClick( GameObject obj )
    {
        FamilyBattleManager.inst.OpenFamilyBattleEntry();
    }

    void OnPracticeClick( GameObject obj )
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        mManager.SendPracticeInfo();
    }

    /// <summary>
    /// With true, the Word sprite is marked "note_bg" and the announcement is shown. With false,
    /// the Announce sprite is marked and the declaration is shown. The two tab labels swap their
    /// light and dark colors to match.
    /// </summary>
    void SwitchWordMode( bool enable )
    {
        if (enable)
        {
            mSprites["Word"].spriteName = "note_bg";
            mSprites["Announce"].spriteName = "word_unselect1";
            mLabels["Word"].text = mInfo.Announcement;
            mLabels["right"].color = new Color(0.90588236f, 0.8509804f, 0.78039217f);
            mLabels["left"].color = new Color(0.21960784f, 0.20784314f, 0.19607843f);
        }
        else
        {
            mSprites["Word"].spriteName = "word_unselect1";
            mSprites["Announce"].spriteName = "note_bg";
            mLabels["Word"].text = mInfo.Declaration;
            mLabels["left"].color = new Color(0.90588236f, 0.8509804f, 0.78039217f);
            mLabels["right"].color = new Color(0.21960784f, 0.20784314f, 0.19607843f);
        }
    }

    /// <summary>
    /// The mode is read back from the Announce sprite's name, so the sprite names set in
    /// SwitchWordMode act as the edit-mode state.
    /// </summary>
    bool IsDeclarationMode()
    {
        return mSprites["Announce"].spriteName == "note_bg";
    }
}
