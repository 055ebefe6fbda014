/*
 * Shows the player's monster cards in a horizontally centred scroll list and their six equip
 * slots, and lets the player equip, unequip, filter and browse them. Init destroys and rebuilds
 * both the list items and the slot items from MonsterCardControl, and every successful server
 * reply (equip, equip-all, unequip, reinforce-all) calls Init again to redraw. Dragging works
 * through shared state: a press handler starts a coroutine that clones the pressed card into the
 * drag copy o and records its item in mLOC. The matching release handler stops that coroutine,
 * tests where o was dropped, sends the request and destroys o. OnUpdate keeps the centred item
 * inside the range the arrow buttons use and greys the arrows at each end.
 */
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class Panel_MonsterCardMain : IPanel
{
    /// <summary>
    /// Sentinel for "no slot"; it lies outside the slot range 0..5, so it cannot equal a real slot
    /// index.
    /// </summary>
    private const int errorNum = -7;

    private UIScrollView mScrollView;

    private UIPanel mScrollPanel;

    private UIGrid mScrollGrid;

    private UICenterOnChild mScrollCenter;

    private Dictionary<string, UILabel> mLabels;

    private Dictionary<string, UISprite> mSprites;

    public int nowType;

    private List<ListItem_OgreCard> mOgreList;

    private Panel_PetDescription desPanel;

    public int mPressNum;

    private bool mPressApplied;

    /// <summary>
    /// One item per equip slot: index k belongs to the sprite named "Equip" + (k + 1).
    /// </summary>
    private ListItem_OgreCard[] mEquipOgre = new ListItem_OgreCard[6];

    /// <summary>
    /// Slot chosen on a drop onto an occupied slot, kept until the yes/no box answers in
    /// EquipCallback.
    /// </summary>
    private int equipIdx;

    /// <summary>
    /// Horizontal shift of the pressed list card in OnPress2; pos2 is the shift for its two
    /// neighbours. Release subtracts the same amounts.
    /// </summary>
    private float pos1 = 50f;

    private float pos2 = 25f;

    /// <summary>
    /// Floating drag copy made by HoldCard or HoldCard2 and destroyed on release; mLOC is the list
    /// or slot item it was cloned from.
    /// </summary>
    private GameObject o;

    private ListItem_OgreCard mLOC;

    /// <summary>
    /// While its Done callback is set, card clicks invoke it and both press handlers skip starting
    /// a drag.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    public List<ListItem_OgreCard> OgreList => mOgreList;

    public static event System.Action CloseEvent;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_MonsterCardMain>(this);
        mScrollView = transform.Find("Scroll View").GetComponent<UIScrollView>();
        mScrollPanel = transform.Find("Scroll View").GetComponent<UIPanel>();
        mScrollGrid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        mScrollCenter = mScrollGrid.GetComponent<UICenterOnChild>();
        mOgreList = new List<ListItem_OgreCard>();
        mLabels = UI.GetUIElement<UILabel>(base.transform);
        mSprites = UI.GetUIElement<UISprite>(base.transform);
        // Buttons are looked up by sprite name in the dictionary built from this panel's children,
        // so each name must exist there or the indexer throws.
        UIEventListener.Get(mSprites["LeftBtn"].gameObject).onClick = OnClickLeft;
        UIEventListener.Get(mSprites["RightBtn"].gameObject).onClick = OnClickRight;
        UIEventListener.Get(mSprites["BackBtn"].gameObject).onClick = OnClickBack;
        UIEventListener.Get(mSprites["HandBook"].gameObject).onClick = OnClickHandBook;
        UIEventListener.Get(mSprites["CheckAgree"].gameObject).onClick = OnClickAgree;
        UIEventListener.Get(mSprites["OneEquip"].gameObject).onClick = OnClickAllEquip;
        UIEventListener.Get(mSprites["OneReInforce"].gameObject).onClick = OnClickAllReInforce;
        UIEventListener.Get(mSprites["Instruction"].gameObject).onClick = OnClickInstruction;
        desPanel = transform.Find("Panel_MonsterDescription").GetComponent<Panel_PetDescription>();
        desPanel.Init(this);
        for (int i = 2; i <= 6; i++)
        {
            UIEventListener.Get(mSprites["Type" + i].gameObject).onClick = OnClickType;
            mSprites["Type" + i].transform.Find("Sprite").gameObject.SetActive(value: false);
        }
        for (int j = 1; j <= 6; j++)
        {
            UIEventListener.Get(mSprites["Equip" + j].gameObject).onClick = OnClickEquip;
        }
        // Reinforce-all refreshes through OnReInforce, which rebuilds with every quality shown.
        MonsterCardControl.AllReinforceReflush = OnReInforce;
    }

    protected override void OnInvalidate()
    {
    }

    protected override void OnOpen()
    {
        nowType = 6;
        // Opening always resets the filter to 6, which Init treats as "all qualities".
        Init(nowType);
    }

    /// <summary>
    /// Rebuilds the panel for one filter. Example: quality 3 keeps cards whose MyQuality is 2, and
    /// quality 6 keeps every card. Old list items are destroyed first, so repeated calls do not
    /// duplicate cards.
    /// </summary>
    public void Init(int quality = 6)
    {
        if (mOgreList != null)
        {
            foreach (ListItem_OgreCard mOgre in mOgreList)
            {
                Object.Destroy(mOgre.gameObject);
            }
            mOgreList.Clear();
        }
        if (quality == 6)
        {
            foreach (IMonsterCard_ItemInfo value in MonsterCardControl.monsterCardDic.Values)
            {
                AddOgreCard(value);
            }
        }
        else
        {
            foreach (IMonsterCard_ItemInfo value2 in MonsterCardControl.monsterCardDic.Values)
            {
                if (value2.MyQuality + 1 == quality)
                {
                    AddOgreCard(value2);
                }
            }
        }
        // The grid is repositioned after all items are added so that Recenter can find a child to
        // centre on.
        mScrollGrid.Reposition();
        mScrollCenter.Recenter();
        for (int i = 2; i <= 6; i++)
        {
            mSprites["Type" + i].transform.Find("Sprite").gameObject.SetActive(value: false);
        }
        // The highlight goes on "Type" + quality, so quality must be 2..6 or the lookup throws.
        mSprites["Type" + quality].transform.Find("Sprite").gameObject.SetActive(value: true);
        int enabledCount = MonsterCardControl.EnabledCount;
        for (int j = 0; j < enabledCount; j++)
        {
            if (mEquipOgre[j] != null)
            {
                Object.Destroy(mEquipOgre[j].gameObject);
            }
        }
        // Slots below EnabledCount get a card item or the "can equip" marker. For example,
        // EnabledCount 4 fills slots 1-4, and the loop below bans slots 5 and 6.
        for (int k = 0; k < enabledCount; k++)
        {
            if (MonsterCardControl.equipedList[k] != null)
            {
                ListItem_OgreCard listItem_OgreCard = UI.CreateListItem<ListItem_OgreCard>(mScrollGrid.transform);
                // Slot items use OnPress and OnClickCard2, unlike list items, so dragging a slot
                // card unequips it rather than equipping it.
                UIEventListener.Get(listItem_OgreCard.gameObject).onPress = OnPress;
                UIEventListener.Get(listItem_OgreCard.gameObject).onClick = OnClickCard2;
                listItem_OgreCard.Init(MonsterCardControl.equipedList[k]);
                mEquipOgre[k] = listItem_OgreCard;
                listItem_OgreCard.transform.parent = mSprites["Equip" + (k + 1)].transform;
                listItem_OgreCard.transform.localPosition = Vector3.zero + new Vector3(160f, 0f, 0f);
                listItem_OgreCard.transform.localScale = Vector3.one;
                mSprites["Equip" + (k + 1)].transform.Find("Sprite_can").gameObject.SetActive(value: false);
                // JustEquip is cleared after the effect plays, so the animation appears only on
                // the first redraw after equipping.
                if (MonsterCardControl.equipedList[k].JustEquip)
                {
                    listItem_OgreCard.playEffAnim();
                    MonsterCardControl.equipedList[k].JustEquip = false;
                }
            }
            else
            {
                mSprites["Equip" + (k + 1)].transform.Find("Sprite_can").gameObject.SetActive(value: true);
            }
            mSprites["Equip" + (k + 1)].transform.Find("Sprite_ban").gameObject.SetActive(value: false);
        }
        for (int l = enabledCount + 1; l <= 6; l++)
        {
            mSprites["Equip" + l].transform.Find("Sprite_ban").gameObject.SetActive(value: true);
            mSprites["Equip" + l].transform.Find("Sprite_can").gameObject.SetActive(value: false);
        }
    }

    private void AddOgreCard(IMonsterCard_ItemInfo info)
    {
        ListItem_OgreCard listItem_OgreCard = UI.CreateListItem<ListItem_OgreCard>(mScrollGrid.transform);
        UIEventListener.Get(listItem_OgreCard.gameObject).onPress = OnPress2;
        listItem_OgreCard.Init(info);
        mOgreList.Add(listItem_OgreCard);
        UIEventListener.Get(listItem_OgreCard.gameObject).onClick = OnClickCard1;
    }

    private void OnClickLeft(GameObject go)
    {
        // Left moves the centre one card back only while the centred index is above 2, the lowest
        // centre OnUpdate allows.
        mScrollCenter.Recenter();
        if (mScrollCenter.centeredObject != null)
        {
            int num = mOgreList.IndexOf(mScrollCenter.centeredObject.GetComponent<ListItem_OgreCard>());
            if (num > 2)
            {
                mScrollCenter.CenterOn(mOgreList[num - 1].transform);
            }
        }
    }

    private void OnClickRight(GameObject go)
    {
        mScrollCenter.Recenter();
        if (mScrollCenter.centeredObject != null)
        {
            int num = mOgreList.IndexOf(mScrollCenter.centeredObject.GetComponent<ListItem_OgreCard>());
            // Example: with 10 cards the highest allowed centre index is 6, so Right stops there,
            // which matches the clamp in OnUpdate.
            if (num < mOgreList.Count - 4)
            {
                mScrollCenter.CenterOn(mOgreList[num + 1].transform);
            }
        }
    }

    private void OnClickBack(GameObject go)
    {
        SetVisible(false);
        CloseEvent?.Invoke();
    }

    private void OnClickCard1(GameObject go)
    {
        Panel_OgreDetail panel_OgreDetail = UI.SetVisiblePanel<Panel_OgreDetail>(true);
        IMonsterCard_ItemInfo mOgreCard = go.GetComponent<ListItem_OgreCard>().mOgreCard;
        // Detail button type is 5 when no upgrade is needed. Otherwise it is 1 here for list cards
        // and 2 in OnClickCard2 for equipped cards.
        int btnType = ((!mOgreCard.NeedUpgrade) ? 5 : 1);
        panel_OgreDetail.Init(mOgreCard, btnType);
        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }
    }

    private void OnClickCard2(GameObject go)
    {
        Panel_OgreDetail panel_OgreDetail = UI.SetVisiblePanel<Panel_OgreDetail>(true);
        IMonsterCard_ItemInfo mOgreCard = go.GetComponent<ListItem_OgreCard>().mOgreCard;
        int btnType = ((!mOgreCard.NeedUpgrade) ? 5 : 2);
        panel_OgreDetail.Init(mOgreCard, btnType);
        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }
    }

    private void OnClickType(GameObject go)
    {
        // The quality digit is the single character at index 11 of the clicked object's name. A
        // shorter name throws ArgumentOutOfRangeException, and a non-digit throws FormatException.
        int num = int.Parse(((Object)go).name.Substring(11, 1));
        nowType = num;
        Init(num);
        SOUND.PlaySound(SOUND_PATH.BtnClick3);
    }

    private void OnClickHandBook(GameObject go)
    {
        UI.SetVisiblePanel<Panel_HandBook>(true);
    }

    private void OnClickAgree(GameObject go)
    {
        UI.SetVisiblePanel<Panel_Agreement>(true);
    }

    private void OnClickAllEquip(GameObject go)
    {
        // CurMonsterCard is cleared because equip-all and reinforce-all act on no single card.
        MonsterCardControl.CurMonsterCard = null;
        MonsterCardControl.EquipAll(OnEquipAll);
    }

    private void OnClickAllReInforce(GameObject go)
    {
        MonsterCardControl.CurMonsterCard = null;
        MonsterCardControl.ReInforceAll();
    }

    private void OnClickInstruction(GameObject go)
    {
        desPanel.Open(TEXT.LABEL("MonsterDetailTitle"), TEXT.LABEL("MonsterDetailText"));
    }

    private void OnEquipAll(PKS_ZC_MONSTERCARD_EQUIP msg)
    {
        print(msg.Result.ToString());
        if (msg.Result == PKS_ZC_MONSTERCARD_EQUIP.RESULT.SUCCESS)
        {
            Init(nowType);
            SOUND.PlaySound(SOUND_PATH.Card_Equip);
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("AllEquip"), 100);
        }
    }

    /// <summary>
    /// Press and release handler for cards sitting in equip slots. The coroutine is started by name
    /// because StopCoroutine(string) only stops coroutines started that way.
    /// </summary>
    private void OnPress(GameObject go, bool state)
    {
        if (state)
        {
            if (GuideDoneList.Done == null)
            {
                StartCoroutine("HoldCard", go);
            }
            return;
        }
        StopCoroutine("HoldCard");
        mScrollView.enabled = true;
        mScrollCenter.Recenter();
        if (o != null)
        {
            // Dropping the copy at local y of 110 or more asks the server to unequip mLOC's card,
            // and OnUnequip redraws on success.
            if (o.transform.localPosition.y >= 110f)
            {
                mLOC.mOgreCard.Unequip(OnUnequip);
            }
            Object.Destroy(o);
        }
    }

    private void OnUnequip(PKS_ZC_MONSTERCARD_UNEQUIP msg)
    {
        if (msg.Result == PKS_ZC_MONSTERCARD_UNEQUIP.RESULT.SUCCESS)
        {
            Init(nowType);
            SOUND.PlaySound("Sound/system/pickup");
        }
    }

    private void OnPress2(GameObject go, bool state)
    {
        if (state)
        {
            // Records whether this press applied the scale, depth and offset changes, so release
            // undoes exactly what was applied even if the guide state changes between the two.
            mPressApplied = GuideDoneList.Done == null;
            if (GuideDoneList.Done == null)
            {
                StartCoroutine("HoldCard2", go);
                // mPressNum links this press to its release. The pressed card is scaled to 1.1 and
                // raised 20 in depth, and each neighbour is scaled to 1.05 and raised 10.
                mPressNum = mOgreList.IndexOf(go.GetComponent<ListItem_OgreCard>());
                mOgreList[mPressNum].transform.localScale = new Vector3(1.1f, 1.1f, 1f);
                mOgreList[mPressNum].AddDepth(20);
                mOgreList[mPressNum].transform.localPosition += new Vector3(pos1, 0f, 0f);
                if (mPressNum != 0)
                {
                    mOgreList[mPressNum - 1].transform.localScale = new Vector3(1.05f, 1.05f, 1f);
                    mOgreList[mPressNum - 1].AddDepth(10);
                    mOgreList[mPressNum - 1].transform.localPosition += new Vector3(pos2, 0f, 0f);
                }
                if (mPressNum != mOgreList.Count - 1)
                {
                    mOgreList[mPressNum + 1].transform.localScale = new Vector3(1.05f, 1.05f, 1f);
                    mOgreList[mPressNum + 1].AddDepth(10);
                    mOgreList[mPressNum + 1].transform.localPosition += new Vector3(pos2, 0f, 0f);
                }
            }
            return;
        }
        // On release these run only if the matching press applied its offsets.
        if (mPressApplied)
        {
            mPressApplied = false;
            mOgreList[mPressNum].transform.localScale = Vector3.one;
            mOgreList[mPressNum].AddDepth(-20);
            mOgreList[mPressNum].transform.localPosition += new Vector3(0f - pos1, 0f, 0f);
            if (mPressNum != 0)
            {
                mOgreList[mPressNum - 1].transform.localScale = Vector3.one;
                mOgreList[mPressNum - 1].AddDepth(-10);
                mOgreList[mPressNum - 1].transform.localPosition += new Vector3(0f - pos2, 0f, 0f);
            }
            if (mPressNum != mOgreList.Count - 1)
            {
                mOgreList[mPressNum + 1].transform.localScale = Vector3.one;
                mOgreList[mPressNum + 1].AddDepth(-10);
                mOgreList[mPressNum + 1].transform.localPosition += new Vector3(0f - pos2, 0f, 0f);
            }
        }
        StopCoroutine("HoldCard2");
        mScrollView.enabled = true;
        mScrollCenter.Recenter();
        // errorNum means "no slot hit".
        int num = errorNum;
        if (o != null)
        {
            for (int i = 1; i <= 6; i++)
            {
                // A slot counts as hit when its local position is within 50 units of the copy's
                // local position moved 100 units left. The first slot within range wins.
                if (Vector3.Distance(mSprites["Equip" + i].transform.localPosition, o.transform.localPosition + new Vector3(-100f, 0f, 0f)) <= 50f)
                {
                    num = i - 1;
                    break;
                }
            }
            // A hit on a locked slot (index at or above EnabledCount) is ignored, but the copy is
            // still destroyed.
            if (num != errorNum && num < MonsterCardControl.EnabledCount)
            {
                if (MonsterCardControl.equipedList[num] == null)
                {
                    // Equip reads the target slot from SlotIndex, and OnEquip resets it to -1
                    // after the reply.
                    mLOC.mOgreCard.SlotIndex = num;
                    MonsterCardControl.CurMonsterCard = mLOC.mOgreCard;
                    mLOC.mOgreCard.Equip(OnEquip);
                }
                else
                {
                    equipIdx = num;
                    // The replace message is formatted with the equipped card's name first and the
                    // dragged card's name second.
                    string text = string.Format(TEXT.MESSAGE("ReplaceMonsterCard"), MonsterCardControl.equipedList[num].Name, mLOC.mOgreCard.Name);
                    UI.MessageBox_YesNo(text, EquipCallback);
                }
            }
            // o is set to null as well as destroyed, so HoldCard2 and later checks see no drag
            // copy at once.
            Object.Destroy(o);
            o = null;
        }
    }

    private void EquipCallback(bool isYes)
    {
        // Answering no leaves the slot unchanged, and equipIdx is simply overwritten on the next
        // drop.
        if (isYes)
        {
            mLOC.mOgreCard.SlotIndex = equipIdx;
            MonsterCardControl.CurMonsterCard = mLOC.mOgreCard;
            mLOC.mOgreCard.Equip(OnEquip);
        }
    }

    private void OnReInforce()
    {
        // The list is rebuilt with all qualities, while nowType keeps its earlier value.
        Init(6);
    }

    private void OnEquip(PKS_ZC_MONSTERCARD_EQUIP msg)
    {
        print(msg.Result.ToString());
        if (msg.Result == PKS_ZC_MONSTERCARD_EQUIP.RESULT.SUCCESS)
        {
            Init(nowType);
            SOUND.PlaySound(SOUND_PATH.Card_Equip);
        }
        else if (msg.Result == PKS_ZC_MONSTERCARD_EQUIP.RESULT.SameOne)
        {
            UI.FloatingBox(TEXT.MESSAGE("EquipFail"), 100);
        }
        mLOC.mOgreCard.SlotIndex = -1;
    }

    /// <summary>
    /// Reads the slot's unlock row from the "Limit" table under a key made of a fixed prefix plus
    /// the slot number. The job-level check runs before the level check, so only one message shows.
    /// </summary>
    private void ShowSlotLimitInfo(int i)
    {
        DataProperty.DataList dataList = DataProperty.DataListManager.inst.GetDataList("Limit");
        string key = "怪物卡" + i;
        DataProperty.Data data = dataList.Get(key);
        int @int = data.GetInt("level");
        int int2 = data.GetInt("joblevel");
        if (int2 > PLAYER.CurrentActor.JobLevel)
        {
            // The job-level message is formatted with the table value minus 3, not with the raw
            // value.
            UI.FloatingBox(string.Format(TEXT.MESSAGE("MonsterCardSlotJobLevelLimit"), int2 - 3), 100);
        }
        else if (@int > PLAYER.CurrentActorInfo.level)
        {
            UI.FloatingBox(string.Format(TEXT.MESSAGE("MonsterCardSlotLevelLimit"), @int), 100);
        }
    }

    private void OnClickEquip(GameObject go)
    {
        // The slot number is the last character of the clicked object's name, so this works for
        // slots 1 to 9 only.
        int num = ZALVEROUtil.ToInt(((Object)go).name.Substring(((Object)go).name.Length - 1, 1));
        if (num > MonsterCardControl.EnabledCount)
        {
            ShowSlotLimitInfo(num);
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("CanEquip"), 100);
        }
    }

    /// <summary>
    /// After a 0.08 second hold the card is cloned at 0.46 scale under the sibling "Panel", and the
    /// scroll view is disabled. The copy then follows the pointer every fixed update until OnPress
    /// stops this coroutine.
    /// </summary>
    private System.Collections.IEnumerator HoldCard(GameObject go)
    {
        yield return new WaitForSeconds(0.08f);
        Camera cam = transform.parent.Find("Camera").GetComponent<Camera>();
        mLOC = go.GetComponent<ListItem_OgreCard>();
        MonsterCardControl.CurMonsterCard = mLOC.mOgreCard;
        go.GetComponent<ListItem_OgreCard>().enabled = false;
        o = Object.Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
        o.transform.parent = mScrollPanel.transform.parent.Find("Panel");
        o.transform.localPosition = new Vector3(420f, 160f, 0f);
        o.transform.localScale = new Vector3(0.46f, 0.46f, 0.46f);
        mScrollView.enabled = false;
        while (true)
        {
            // The screen pointer is converted to world space through the camera found beside this
            // panel and shifted 0.23 world units to the right.
            o.transform.position = cam.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0.23f, 0f, 0f);
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Unlike HoldCard there is no delay. The copy is made only once the pointer's world y falls
    /// below 0.05, so a press that stays higher just enlarges the cards and leaves scrolling
    /// enabled.
    /// </summary>
    private System.Collections.IEnumerator HoldCard2(GameObject go)
    {
        Camera cam = transform.parent.Find("Camera").GetComponent<Camera>();
        while (true)
        {
            if (o == null)
            {
                if (cam.ScreenToWorldPoint(Input.mousePosition).y < 0.05f)
                {
                    mLOC = go.GetComponent<ListItem_OgreCard>();
                    MonsterCardControl.CurMonsterCard = mLOC.mOgreCard;
                    go.GetComponent<ListItem_OgreCard>().enabled = false;
                    o = Object.Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
                    o.transform.parent = mScrollPanel.transform.parent.Find("Panel");
                    o.transform.localPosition = new Vector3(420f, 160f, 0f);
                    o.transform.localScale = new Vector3(0.46f, 0.46f, 0.46f);
                    mScrollView.enabled = false;
                }
            }
            else
            {
                o.transform.position = cam.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0.23f, 0f, 0f);
            }
            yield return new WaitForFixedUpdate();
        }
    }

    protected override void OnUpdate()
    {
        // A SpringPanel is active while the scroll view springs toward a target. During that
        // spring, the centre is clamped to indices 2..Count-4 when there are more than three
        // cards, and otherwise to the first card.
        if ((bool)mScrollView.GetComponent<SpringPanel>() && mScrollView.GetComponent<SpringPanel>().enabled)
        {
            if (mOgreList.Count > 3)
            {
                if (mScrollCenter.centeredObject != null && mOgreList.IndexOf(mScrollCenter.centeredObject.GetComponent<ListItem_OgreCard>()) > mOgreList.Count - 4)
                {
                    mScrollCenter.Recenter();
                    mScrollCenter.CenterOn(mOgreList[mOgreList.Count - 4].transform);
                }
                if (mScrollCenter.centeredObject != null && mOgreList.IndexOf(mScrollCenter.centeredObject.GetComponent<ListItem_OgreCard>()) < 2)
                {
                    mScrollCenter.Recenter();
                    mScrollCenter.CenterOn(mOgreList[2].transform);
                }
            }
            else
            {
                mScrollCenter.Recenter();
                if (mOgreList.Count != 0)
                {
                    mScrollCenter.CenterOn(mOgreList[0].transform);
                }
            }
        }
        // Recenter runs whenever nothing is centred, so the arrow colours below always have an
        // index to work from.
        if (mScrollCenter.centeredObject == null)
        {
            mScrollCenter.Recenter();
        }
        if (mScrollCenter.centeredObject != null)
        {
            int num = mOgreList.IndexOf(mScrollCenter.centeredObject.GetComponent<ListItem_OgreCard>());
            if (num == 2)
            {
                // At the lowest allowed centre (index 2) the left arrow is tinted 150/255 grey,
                // and the right arrow gets the same tint at Count-4.
                mSprites["LeftBtn"].color = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            }
            else
            {
                mSprites["LeftBtn"].color = new Color(1f, 1f, 1f);
            }
            if (num == mOgreList.Count - 4)
            {
                mSprites["RightBtn"].color = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            }
            else
            {
                mSprites["RightBtn"].color = new Color(1f, 1f, 1f);
            }
        }
    }
}
