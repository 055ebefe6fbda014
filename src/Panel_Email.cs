/*
 * Shows the player's mailbox as a two-tab panel: one tab lists ordinary mail from
 * EmailManager.emailList and the other lists reward mail from EmailManager.rewardList. Selecting a
 * list item (through CurItem) or paging with the arrows records curIndex and asks the selected
 * email for its detail. DetailResult and the DoDetailResult coroutine then swap the list for a
 * detail view and lay out its reward rows. Closing the detail or claiming rewards hides the detail
 * again, clears the manager's list and reopens the mailbox so the list is rebuilt from the server
 * reply. Tab red dots follow the manager's two red counters.
 */
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class Panel_Email : IPanel
{
    private ListItem_Email curItem;

    /// <summary>
    /// Setting the item also moves curIndex to that email's position in EmailManager.emailList, so
    /// the arrows and DetailResult work from the chosen mail.
    /// </summary>
    public ListItem_Email CurItem
    {
        get { return curItem; }
        set
        {
            curItem = value;
            curIndex = EmailManager.GetEmailIdx(curItem.myInfo);
        }
    }

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Transform grid;
    private Transform rewardRoot;
    private Transform mailDetail;
    private Transform tabGroup;
    private Vector3 svOriginPos;

    /// <summary>
    /// Index into EmailManager.emailList of the mail shown in the detail view; the arrow handlers
    /// keep it within 0..Count-1.
    /// </summary>
    private int curIndex = 0;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Email>(this);
        tabGroup = transform.Find("TabGroup");
        UIToggle noticeTab = tabGroup.Find("Tab1").GetComponent<UIToggle>(), rewardTab = tabGroup.Find("Tab2").GetComponent<UIToggle>();
        // Giving both toggles the same group number makes them exclusive, so turning one tab on
        // turns the other off and fires both onChange handlers.
        noticeTab.group = rewardTab.group = GetInstanceID();
        EventDelegate.Add(noticeTab.onChange, ShowGongGao);
        EventDelegate.Add(rewardTab.onChange, ShowWuZi);
        grid = transform.Find("ScrollView/grid");
        mailDetail = transform.Find("EmailDetail");
        rewardRoot = mailDetail.Find("ScrollView");
        // The detail subtree is active while the name-keyed dictionaries are built so that widgets
        // under it, such as "TitleText" and "Detail", can be found by name; it is hidden again
        // until a mail is opened.
        mailDetail.gameObject.SetActive(true);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mailDetail.gameObject.SetActive(false);
        // Saved so that rebuilding either list can scroll back to the top.
        svOriginPos = grid.parent.localPosition;
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["FuncBtn"].gameObject).onClick = OnFuncBtnClick;
        UIEventListener.Get(mSprites["DetailMask"].gameObject).onClick = OnMaskBtnClick;
        UIEventListener.Get(mSprites["GetAllBtn"].gameObject).onClick = OnGetAllBtnClick;
        UIEventListener.Get(mSprites["Left"].gameObject).onClick = OnLeftClick;
        UIEventListener.Get(mSprites["Right"].gameObject).onClick = OnRightClick;
        UIEventListener.Get(mSprites["BindWXBtn"].gameObject).onClick = OnBindWXClick; ;
    }

    private void OnLeftClick(GameObject go)
    {
        // With curIndex 0 this gives -1, which is clamped back to 0 and only shows the first-mail
        // notice.
        curIndex--;
        if (curIndex < 0)
        {
            curIndex = 0;
            UI.FloatingBox(TEXT.MESSAGE("FirstEmail"), 100, default(Color),400,"UI","Sound/system/button_click_2");
        }
        else
        {
            UI.Wait();
            // The wait indicator is released in DetailResult when the detail reply arrives.
            EmailManager.emailList[curIndex].GetDetail(DetailResult);
        }
    }

    private void OnRightClick(GameObject go)
    {
        curIndex++;
        // With 5 mails and curIndex 4 this reaches 5, which is reset to 4 and only shows the
        // last-mail notice.
        if (curIndex == EmailManager.emailList.Count)
        {
            curIndex = EmailManager.emailList.Count - 1;
            UI.FloatingBox(TEXT.MESSAGE("LastEmail"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
        else
        {
           UI.Wait();
            EmailManager.emailList[curIndex].GetDetail(DetailResult);
        }
    }

    #region 公共部分
    public void ShowGongGao()
    {
        // The tab's label is hidden while the tab is selected and shown when it is not.
        mLabels["Tab1"].enabled = !UIToggle.current.value;
        if (UIToggle.current.value)
        {
            // An empty list is drawn at once (count 0); OpenResult redraws it when the server
            // reply arrives.
            if (EmailManager.emailList.Count == 0)
            {
                Init();
            }
            EmailManager.Open(OpenResult);
        }
    }

    public void ShowWuZi()
    {
        mLabels["Tab2"].enabled = !UIToggle.current.value;
        if (UIToggle.current.value)
        {
            InitWuZi();
        }
    }

    void InitWuZi()
    {
        // Also resets the scroll position and clip offset, so the reward list starts at the top.
        // Unlike Init, it shows the claim-all button.
        ClearGrid(grid);
        grid.parent.localPosition = svOriginPos;
        grid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        mLabels["MailCnt"].text = EmailManager.rewardList.Count.ToString();
        mLabels["MailDesc"].text = TEXT.LABEL(5101);
        mSprites["GetAllBtn"].gameObject.SetActive(true);
        foreach (IEmail mail in EmailManager.rewardList)
        {
            var item = UI.CreateListItem<ListItem_Email>(grid, Vector3.zero);
            item.Init(this, mail);
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void OnGetAllBtnClick(GameObject go)
    {
        // Claiming is refused while the bag holds PackCntMax items or more.
        if (PLAYER.GetPackgeItemCnt() >= PLAYER.PackCntMax)
        {
            UI.FloatingBox(TEXT.MESSAGE("PackFullMap"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        EmailManager.GetAllReward(OnGetAllReward);
    }

    public void OnGetAllReward(PKS_ZC_UPDATE_EMAILITEMS msg)
    {
        UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
        // Invalidate runs OnInvalidate, which redraws whichever tab is selected and refreshes the
        // red dots.
        Invalidate();
    }

    private void OnCloseClick(GameObject go)
    {
        var toggles = tabGroup.GetComponentsInChildren<UIToggle>();
        for (int i = 0; i < toggles.Length; i++)
        {
            // optionCanBeNone is raised only for the moment of switching off, because a grouped
            // toggle otherwise cannot leave the group with no tab on. Afterwards OnOpen's setting
            // of tab 1 to true counts as a real change and reloads the list.
            toggles[i].optionCanBeNone = true;
            toggles[i].value = false;
            toggles[i].optionCanBeNone = false;
        }
        SetVisible(false);
        ClearGrid(grid);
        EmailManager.CheckRedDot();
        // Emptying the list and the mail red counter makes the next open fetch the mail again.
        EmailManager.emailList.Clear();
        EmailManager.isEmailRedCnt = 0;
    }
    #endregion

    private void OnMaskBtnClick(GameObject go)
    {
        mailDetail.gameObject.SetActive(false);
        var resGrid = mailDetail.Find("ScrollView/ResGrid");
        var itemGrid = mailDetail.Find("ScrollView/ItemGrid");
        // Reward rows are destroyed here so that the next detail view starts from empty grids.
        ClearGrid(resGrid);
        ClearGrid(itemGrid);
        grid.gameObject.SetActive(true);
        EmailManager.emailList.Clear();
        Init();
        EmailManager.Open(OpenResult);
    }

    private void OnFuncBtnClick(GameObject go)
    {
        if (EmailManager.curEmail != null)
        {
            // Type 0 is mail without attachments: the button just returns to the list. Any other
            // type claims the attachments after the same bag-full check as claim-all.
            if (EmailManager.curEmail.Type == 0)
            {
                OnMaskBtnClick(null);
            }
            else
            {
                if (PLAYER.GetPackgeItemCnt() >= PLAYER.PackCntMax)
                {
                    UI.FloatingBox(TEXT.MESSAGE("PackFullMap"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                    return;
                }
                EmailManager.curEmail.Receive(ReceiveResult);
            }
        }
        grid.gameObject.SetActive(true);
    }

    public void ReceiveResult(PKS_ZC_ATTACHMENT_PICKUP msg)
    {
        // Only a successful pickup redraws the lists and leaves the detail view; any other result
        // leaves the detail open and shows nothing.
        if (msg.Result == PKS_ZC_ATTACHMENT_PICKUP.RESULT.SUCCESS)
        {
            UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
            Invalidate();
            OnMaskBtnClick(null);
        }
    }

    #region 实现
    /// <summary>
    /// Floats one line per reward, one second apart, taking either the totals from EmailManager or
    /// the current email's own dictionaries. Resources are named through GetResName and items
    /// through their "ItemName" in the "Card" data table.
    /// </summary>
    IEnumerator DoMsg(bool isAll)
    {
        var resReward = isAll ? EmailManager.resRewardDic : EmailManager.curEmail.ResRewardDic;
        var itemReward = isAll ? EmailManager.itemRewardDic : EmailManager.curEmail.ItemRewardDic;

        foreach (var resPair in resReward)
        {
            string msg = string.Format(TEXT.MESSAGE("GetCoin"), resPair.Value, GetResName(resPair.Key));
            UI.FloatingBox(msg, grid.parent.GetComponent<UIPanel>().depth + 2, default(Color),400,"UI","Sound/system/button_click_2");
            yield return new WaitForSeconds(1.0f);
        }

        foreach (var itemPair in itemReward)
        {
            var card = DataListManager.inst.GetData("Card", itemPair.Key);
            string msg = string.Format(TEXT.MESSAGE("GetCoin"), itemPair.Value, card.GetString("ItemName"));
            UI.FloatingBox(msg, grid.parent.GetComponent<UIPanel>().depth + 2, default(Color), 400, "UI", "Sound/system/button_click_2");
            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// Resource ids 1 to 7 map to the labels "Coin1" to "Coin7"; any other id gives an empty name.
    /// </summary>
    private string GetResName(int id)
    {
        var resName = string.Empty;
        switch (id)
        {
            case 1: resName = TEXT.LABEL("Coin1"); break;
            case 2: resName = TEXT.LABEL("Coin2"); break;
            case 3: resName = TEXT.LABEL("Coin3"); break;
            case 4: resName = TEXT.LABEL("Coin4"); break;
            case 5: resName = TEXT.LABEL("Coin5"); break;
            case 6: resName = TEXT.LABEL("Coin6"); break;
            case 7: resName = TEXT.LABEL("Coin7"); break;
        }
        return resName;
    }

    private void ClearGrid(Transform curGrid)
    {
        // DestroyImmediate removes the child at once, so childCount drops on each pass; with
        // deferred destruction the count would stay the same and this loop would not end.
        while (curGrid.childCount > 0)
        {
            DestroyImmediate(curGrid.GetChild(0).gameObject);
        }
    }

    protected override void OnInvalidate()
    {
        // The first child of the tab group is the ordinary-mail tab; when it is off, the reward
        // tab is assumed to be the selected one.
        if (tabGroup.GetChild(0).GetComponent<UIToggle>().value)
        {
            Init();
        }
        else
        {
            InitWuZi();
        }
        UpdateTabRed();
    }

    protected override void OnOpen()
    {
        // Turning the first tab on fires ShowGongGao, which requests the mailbox from the server.
        tabGroup.GetChild(0).GetComponent<UIToggle>().value = true;
        UpdateTabRed();
    }

    private void OpenResult(PKS_ZC_EMAIL_OPENE_BOX msg)
    {
        Init();
    }

    /// <summary>
    /// Mirrors InitWuZi for ordinary mail, but shows label 5100 and hides the claim-all button.
    /// </summary>
    private void Init()
    {
        ClearGrid(grid);
        grid.parent.localPosition = svOriginPos;
        grid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        mLabels["MailCnt"].text = EmailManager.emailList.Count.ToString();
        mLabels["MailDesc"].text = TEXT.LABEL(5100);
        mSprites["GetAllBtn"].gameObject.SetActive(false);
        foreach (IEmail mail in EmailManager.emailList)
        {
            var item = UI.CreateListItem<ListItem_Email>(grid, Vector3.zero);
            item.Init(this, mail);
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void UpdateTabRed()
    {
        // Tab 1's dot follows the mail counter and tab 2's dot follows the reward counter.
        if (EmailManager.isEmailRedCnt > 0)
        {
            SetTabRed(1, true);
        }
        else
        {
            SetTabRed(1, false);
        }

        if (EmailManager.isRewardRedCnt > 0)
        {
            SetTabRed(2, true);
        }
        else
        {
            SetTabRed(2, false);
        }
    }

    public void SetTabRed(int index, bool enable)
    {
        // Looks up the dot by path each time, as "TabGroup/Tab1/red" or "TabGroup/Tab2/red".
        transform.Find("TabGroup/Tab" + index + "/red").GetComponent<UISprite>().enabled = enable;
    }

    public void DetailResult(PKS_ZC_EMAIL_READ msg)
    {
        UI.ReleaseWait();
        // The binding button is shown only for the mail with this exact title.
        if (EmailManager.emailList[curIndex].Title == "微信绑定认证")
        {
            // The reply message is not read; the title and body come from the list entry at
            // curIndex.
            mSprites["BindWXBtn"].enabled = true;
        }
        else
        {
            mSprites["BindWXBtn"].enabled = false;
        }
        grid.gameObject.SetActive(false);
        mailDetail.gameObject.SetActive(true);
        mLabels["TitleText"].text = EmailManager.emailList[curIndex].Title;
        mLabels["Detail"].text = EmailManager.emailList[curIndex].Detail;
        StartCoroutine(DoDetailResult());
    }

    IEnumerator DoDetailResult()
    {

        // Waiting until the end of the frame gives the detail label its new text before its bounds
        // are measured.
        yield return new WaitForEndOfFrame();
        var spacingY = 8;
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(mLabels["Detail"].transform);
        // The background first fits the body text plus 8 pixels; reward rows add to it below.
        mSprites["SVBg"].height = (int)bounds.size.y + spacingY;
        var locPos = mLabels["Detail"].transform.localPosition;
        var resGrid = mailDetail.Find("ScrollView/ResGrid");
        var itemGrid = mailDetail.Find("ScrollView/ItemGrid");
        ClearGrid(resGrid);
        ClearGrid(itemGrid);

        if (EmailManager.emailList[curIndex].Type == 0)
        {
            mLabels["FuncText"].text = TEXT.LABEL("HaveRead");
            mSprites["Line"].enabled = false;
            mLabels["RewardTitle"].enabled = false;
        }
        else
        {
            var bgHeight = 0;
            mSprites["Line"].enabled = true;
            mSprites["Line"].height = 3;
            mLabels["RewardTitle"].enabled = true;
            mLabels["RewardTitle"].text = TEXT.LABEL("EmailReward");
            // The divider sits 8 pixels under the text. For example, text at y 0 that is 100 high
            // puts the line at -108, and the reward title at -108 - 3 - 16 = -127.
            locPos.y = mLabels["Detail"].transform.localPosition.y - (int)bounds.size.y - spacingY;
            mSprites["Line"].transform.localPosition = locPos;
            // bgHeight adds up what sits below the text: line plus spacing, the title height, 30
            // plus one cell per resource row, and one cell height for the item grid.
            bgHeight += mSprites["Line"].height + spacingY;
            locPos = mLabels["RewardTitle"].transform.localPosition;
            locPos.y = mSprites["Line"].transform.localPosition.y - mSprites["Line"].height - 2 * spacingY;
            mLabels["RewardTitle"].transform.localPosition = locPos;
            bgHeight += mLabels["RewardTitle"].height;
            if (EmailManager.emailList[curIndex].ResRewardDic.Count > 0)
            {
                locPos = mLabels["RewardTitle"].transform.localPosition;
                locPos.x = 0;
                locPos.y = locPos.y - (mLabels["RewardTitle"].height + 10);
                resGrid.localPosition = locPos;
                bgHeight += 30;
                foreach (var resReward in EmailManager.emailList[curIndex].ResRewardDic)
                {
                    var reward = UI.CreateListItem<ListItem_EmailReward>(resGrid, Vector3.zero);
                    reward.Init(0, resReward.Key, resReward.Value);
                }
                resGrid.GetComponent<UIGrid>().Reposition();
                bgHeight += (int)resGrid.GetComponent<UIGrid>().cellHeight * resGrid.childCount;
            }
            if (EmailManager.emailList[curIndex].ItemRewardDic.Count > 0)
            {
                // Items go 20 pixels below the resource rows when there are any; otherwise they go
                // straight under the title, as the resources would.
                if (resGrid.childCount > 0)
                {
                    locPos = resGrid.localPosition;
                    locPos.y = locPos.y - (resGrid.GetComponent<UIGrid>().cellHeight * resGrid.childCount + 20);
                }
                else
                {
                    locPos = mLabels["RewardTitle"].transform.localPosition;
                    locPos.x = 0;
                    locPos.y = locPos.y - (mLabels["RewardTitle"].height + 10);
                }
                itemGrid.localPosition = locPos;
                foreach (var itemReward in EmailManager.emailList[curIndex].ItemRewardDic)
                {
                    var reward = UI.CreateListItem<ListItem_EmailReward>(itemGrid, Vector3.zero);
                    // The first argument to Init marks the row type: 0 for resources and 1 for
                    // items.
                    reward.Init(1, itemReward.Key, itemReward.Value);
                }
                itemGrid.GetComponent<UIGrid>().Reposition();
                bgHeight += (int)itemGrid.GetComponent<UIGrid>().cellHeight;
            }
            mLabels["FuncText"].text = TEXT.LABEL("PetWay1Go");
            mSprites["SVBg"].height += bgHeight;
        }
    }

    public void OnBindWXClick(GameObject go)
    { 
        StartCoroutine(DoBindWX());
    }

    IEnumerator DoBindWX()
    {
        var data = DataListManager.inst.GetData("ConstConfig", 1);
        // The configured address stores '&' as '|'. Its format slots {0} to {3} receive the game
        // id, role id, server id and role name.
        string url = data.GetString("WXBindURL").Replace("|", "&");
        
        string gameId = "18";
        // The role id joins the digits of the server id and the uid. For example, server 12 and
        // uid 345 give "12345".
        string roleId = ServerManager.Instance.CurServer.RealID + string.Empty + PLAYER.CurrentActorInfo.uid;
        string serverId = ServerManager.Instance.CurServer.RealID.ToString();
        string roleName = PLAYER.CurrentActorInfo.name;
        url = string.Format(url,gameId,roleId,serverId,roleName);
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            // For a reply of {"code":-1}, splitting on ':' and removing the quotes leaves "-1}",
            // which is compared with the three known codes below. Any other text shows nothing.
            var result = www.text.Split(':')[1];
            result = result.Replace("\"", string.Empty);
            //{ "code":0} 蛋疼的返回格式
            if ("0}" == result)
            {
                UI.FloatingBox(TEXT.MESSAGE("BindSuccess"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                // Only code 0 tells the game server about the binding.
                NET.GAME_REQ.Request_BindLanretixWeChat();
            }
            else if ("1}" == result)
            {
                UI.FloatingBox(TEXT.MESSAGE("AlreadyBind"),100, default(Color), 400, "UI", "Sound/system/button_click_2");
            }
            else if ("-1}" == result)
            {
                UI.FloatingBox(TEXT.MESSAGE("BindFail"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            }

        }
    }

    #endregion

}
