/*
 * Runs a mount-browsing panel. A grid of type toggles filters the player's pet list into a
 * circular doubly linked list, and a row of card items pages through that list with left and right
 * tweens. The centre card (index 0 of curTypeCardList) drives the 3D preview, the description
 * labels and the ride and call buttons. GoLeft and GoRight set isMoving, start every card's tween,
 * wait until CardTweenFinish has counted one call per card, then rotate curTypeCardList so index 0
 * is again the centre card. The preview builders share characterObj, petObj, actorInfoAry and the
 * isRideMount and isCallMount flags. Init and OnOpen rely on transforms and cards resolved in
 * OnAwake, so OnAwake must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataProperty;

public class Panel_Mount : IPanel
{

    #region UIElement
    /// <summary>
    /// Labels looked up by key; the keys read here are "RideOrFight", "PetName", "PetDes" and
    /// "EffDes".
    /// </summary>
    private Dictionary<string,UILabel> topLabels;
    private Transform cardListPanel,  mainPanel,  mountTypeGrid;
    /// <summary>
    /// TypeID of the selected toggle; 0 is the all-mounts toggle, which lists every pet without
    /// filtering.
    /// </summary>
    private int curSelectedMountType = 0;
    private UILabel curMountCountLabel;
    private UISprite checkMark;
    private UISprite rideBtn;
    #endregion
    static public float itemDuration = 0.25f;  //itemMoveDuration
    /// <summary>
    /// Fraction of Screen.width the pointer must travel from the press point before a horizontal
    /// drag pages; on a 1280 px wide screen, 0.05 gives 64 px.
    /// </summary>
    [SerializeField]
    private static float dragFactor = 0.05f;

    /// <summary>
    /// Its Done callback runs each time the ride button switches from preview to riding.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
    public static event Action CloseEvent;

    /// <summary>
    /// Treated as circular: SortCurPetInfoList stops when Next returns to Head and relies on
    /// Tail.Next linking back to Head.
    /// </summary>
    private DbNode<Share.PetInfo> curTypeDataList = new DbNode<Share.PetInfo>();//当前类型的数据
    private int curTypeDataLen;                                       //当前类型的数量
    /// <summary>
    /// Shown 1-based in the page label and wrapped between 1 and curTypeDataLen; it is 0 only when
    /// the list is empty.
    /// </summary>
    private int curDataIdx = 0;                                       //当前所在第0张卡片
    /// <summary>
    /// Index 0 is always the centre card, because GoLeft and GoRight rotate the list after each
    /// page; OnMountTypeValueChanged writes slots 0 to 4, so at least five cards are needed.
    /// </summary>
    private List<ListItem_MountCard> curTypeCardList = new List<ListItem_MountCard>(); //卡片列表
    /// <summary>
    /// Pointer position at press; drag distance is measured from here, not from the previous drag
    /// event.
    /// </summary>
    private Vector3 lastPos;
    /// <summary>
    /// isDirty blocks further drag paging in the same gesture once a page has started; isMoving is
    /// true while card tweens run; canClickPageBtn blocks the arrow buttons until a GoLeft or
    /// GoRight coroutine ends.
    /// </summary>
    private bool isDirty = false,
                 isMoving = false,
                 canClickPageBtn = true;                                   //剩余左右卡片动画是否完毕
    /// <summary>
    /// Counts CardTweenFinish calls during a page and returns to 0 once every card has reported.
    /// </summary>
    private int cardTweenFinishCnt = 0;
    /// <summary>
    /// Panels hidden by SaveOpenedPanel; RecoverOpenedPanel shows them again at their saved
    /// positions.
    /// </summary>
    private List<PanelInfo> mSavedPanel = new List<PanelInfo>();        //保存打开的界面。。。。     
    private bool isNodeEff = false;
    /// <summary>
    /// Set and read through setNodeDrag and checkNodeDrag.
    /// </summary>
    private bool isDragging = false;
    private Panel_PetTree petTreePanel;
    /// <summary>
    /// Last accepted type toggle. It is restored when a chosen type has no mounts, and Refresh
    /// re-fires it; while it is null, Refresh does nothing.
    /// </summary>
    private UIToggle curMountToggle;

    /// <summary>
    /// Handlers are assigned with =, so calling Init again replaces them instead of stacking them;
    /// InitMountTypes builds toggles only when the grid is empty.
    /// </summary>
    public void Init()
    {
        UIEventListener.Get(mainPanel.Find("Sprite_Close").gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(mainPanel.Find("Sprite_EventArea").gameObject).onPress = OnEventAreaPress;
        UIEventListener.Get(mainPanel.Find("Sprite_EventArea").gameObject).onDrag = OnEventAreaDrag;
        UIEventListener.Get(mainPanel.Find("Sprite_RideBtn").gameObject).onClick = RideMountBtnOnClick;
        UIEventListener.Get(mainPanel.Find("Sprite_UseBtn").gameObject).onClick = CallMountBtnOnClick;
        UIEventListener.Get(mainPanel.Find("Sprite_LeftBtn").gameObject).onClick = OnLeftBtnClick;//左箭头
        UIEventListener.Get(mainPanel.Find("Sprite_RightBtn").gameObject).onClick = OnRightBtnClick;//右箭头
        InitMountTypes();
    }

    public void OnLeftBtnClick(GameObject go)
    {
        // Clicks are ignored until the previous page coroutine has finished.
        if(canClickPageBtn) StartCoroutine(GoLeft());
    }
    public void OnRightBtnClick(GameObject go)
    {
        if(canClickPageBtn) StartCoroutine(GoRight());
    }
    #region  转发消息
    public void WakemainPanel()
    {
        mainPanel.gameObject.SetActive(true);
    }
    #endregion
    #region  取到数据中的特定位置数据
    /// <summary>
    /// 获取Panel缓存中的 向前（到head）的数据
    /// </summary>
    /// <param name="data">指定数据</param>
    /// <returns></returns>
    public Share.PetInfo GetPrevPetData(Share.PetInfo data)
    {
        // Scans from Head until a node's Data equals data, then returns the Data of the node
        // before it.
        if (data == null)
            return null;
        DbNode<Share.PetInfo> node = curTypeDataList.Head;
        while (node != null)
        {
            if (node.Data == data) break;
            node = node.Next;
        }
        return node.Prev.Data;//!!!只处理指定数据为当前切换数据的情况
    }
    /// <summary>
    /// 获取Panel缓存中的 向后（到tail）的数据
    /// </summary>
    /// <param name="data">指定数据</param>
    /// <returns></returns>
    public Share.PetInfo GetNextPetData(Share.PetInfo data)
    {
        // Same scan as GetPrevPetData, but returns the Data of the node after the match.
        if (data == null)
            return null;
        DbNode<Share.PetInfo> node = curTypeDataList.Head;
        while (node != null)
        {
            if (node.Data == data) break;
            node = node.Next;
        }
        return node.Next.Data;//!!!只处理指定数据为当前切换数据的情况
    }
    #endregion
    /// <summary>
    /// 卡片动画完毕 ,卡片上的事件调用
    /// </summary>
    public void CardTweenFinish()        
    {
        // Each card calls this when its tween ends; with five cards, the fifth call resets the
        // count and clears isMoving, which releases the wait loop in GoLeft or GoRight.
        cardTweenFinishCnt++;
        if (cardTweenFinishCnt == curTypeCardList.Count)
        {
            cardTweenFinishCnt = 0;
            isMoving = false;
        }
    }

    public void UpdateMount()
    {
    

    }


    /// <summary>
    /// 骑坐骑按钮，所有人都可以坐被召唤过的坐骑
    /// </summary>
    public void RideMountBtnOnClick(GameObject go)
    {
        // Acts on the centre card only; an empty centre card ignores the click.
        if(curTypeCardList[0].PetInfo == null)
            return;
        PLAYER.SaveCurPlayerDir();
        // Only the gift mount or an opened pet can be ridden; while riding, the click returns to
        // the pet-only preview, otherwise it switches to the riding preview.
        if (curTypeCardList[0].PetInfo.ID == PLAYER.GiftMount.Id || curTypeCardList[0].PetInfo.IsOpen)
        {
            if (isRideMount)
            {
                PreviewMount();
            }
            else
            {
                if (GuideDoneList.Done != null)
                    GuideDoneList.Done();
                UpdateRideMount();
            }
        }
        else
        {
            TimeSpan timeSpan = curTypeCardList[0].PetInfo.OpenTime;
            // Whole days are folded into hours: 1 day 2 h 5 min 9 s shows as 26 hours, 5 minutes,
            // 9 seconds; a zero or negative span shows all zeros.
            int hour = (timeSpan.TotalSeconds > 0) ? (timeSpan.Days * 24 + timeSpan.Hours) : 0;
            int minute = (timeSpan.TotalSeconds > 0) ? timeSpan.Minutes : 0;
            int second = (timeSpan.TotalSeconds > 0) ? timeSpan.Seconds : 0;
            string timeStr = hour + TEXT.LABEL("HOURS") + minute + TEXT.LABEL("MINUTES") + second + TEXT.LABEL("Second");
            string str= string.Format(TEXT.MESSAGE("PetOpenTimeError"), timeStr);       
            UI.FloatingBox(str, 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }
    /// <summary>
    /// 召唤坐骑按钮
    /// </summary>
    public void CallMountBtnOnClick(GameObject go)
    {
        if (curTypeCardList[0].PetInfo == null)
            return;
        PLAYER.SaveCurPlayerDir();
        // When already called, sends Request_Pet with false for the centre pet and returns to
        // preview; otherwise sends false for every uid in fightMountIDList first (only when
        // GetEquipPet_uid is non-zero), then true for the centre pet.
        if (isCallMount)
        {
            NET.GAME_REQ.Request_Pet(curTypeCardList[0].PetInfo.Pet_uid, false, PLAYER.CurrentActor.Info.uid);
            PreviewMount();
        }
        else
        {
            ulong fightMountId = PLAYER.GetEquipPet_uid();
            if (fightMountId != 0)
            {
                foreach (ulong uid in PLAYER.CurrentActorInfo.fightMountIDList)
                {
                    NET.GAME_REQ.Request_Pet(uid, false, PLAYER.CurrentActor.Info.uid);
                }
            }
            ulong pet_uid = curTypeCardList[0].PetInfo.Pet_uid;//召唤按钮的宠物id
            NET.GAME_REQ.Request_Pet(pet_uid, true, PLAYER.CurrentActor.Info.uid);
            // The side-by-side preview is shown right away, without waiting for a reply to the
            // requests.
            UpdateFightMount();
        }
    }

    public void UpdatePetTree()
    {
        petTreePanel.Refresh();
    }

    /// <summary>
    /// The sound plays after 0.45 s; doPetRefresh refreshes the tree after 1 s and then clears the
    /// tree's effect flag.
    /// </summary>
    public void UpdatePetTree_delay()
    {
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/pet_get", 0.45f, false, null, 1f));
        StartCoroutine(doPetRefresh());
    }

    private IEnumerator doPetRefresh()
    {
        yield return new WaitForSeconds(1f);
        petTreePanel.Refresh();
        setPlayEff(false);
    }

    public void setPlayEff(bool isActive)
    {
        petTreePanel.isPlayEff = isActive;
    }

    public void setNodeDrag(bool isActive)
    {
        isDragging = isActive;
    }

    public bool checkNodeDrag()
    {
        return isDragging;
    }

    public void Refresh()
    {
        // Before any type toggle has been accepted there is nothing to re-select.
        if (curMountToggle == null)
            return;
        StartCoroutine(DoRefresh());
    }

    private IEnumerator DoRefresh()
    {
        // The red dot on the tree button follows PetTree.IsHaveRedPoint.
        mainPanel.Find("Sprite_TreeBtn/Sprite_Event").GetComponent<UISprite>().enabled = PetTree.IsHaveRedPoint;
        // optionCanBeNone lets the grouped toggle go false. The value then returns to true a frame
        // later as a separate change, so OnMountTypeValueChanged rebuilds the list from current
        // player data.
        curMountToggle.optionCanBeNone = true;
        curMountToggle.value = false;
        yield return new WaitForEndOfFrame();
        curMountToggle.value = true;
        curMountToggle.optionCanBeNone = false;
    }

    /// <summary>
    /// Parent of the preview models; ResetPreviewModel turns it back to 221 degrees around y.
    /// </summary>
    Transform preViewModel;
    GameObject characterObj;
    GameObject petObj;
    /// <summary>
    /// Equipment info passed to MakePreviewCharacter and replaced by PLAYER.GetCharacterEquipInfo
    /// in SwitchMount; element 8 holds the ridden pet's data ID, and 0 draws the character
    /// unmounted.
    /// </summary>
    int[] actorInfoAry=new int[10];
    /// <summary>
    /// 坐骑预览
    /// </summary>
    void PreviewMount()
    {
        // Shows only the pet, centred, and clears both ride and call flags.
        DestroyPreviewObj();
        CreatePetPreview(new Vector3(0, -163, 0), 260);

        isRideMount = false;
        rideBtn.spriteName = "Btn_Green"; 
        topLabels["RideOrFight"].text = TEXT.LABEL("RIDE");
        topLabels["RideOrFight"].effectColor = COLOR.EffColor_Green;
        isCallMount = false;
        ResetPreviewModel();
    }
    /// <summary>
    /// 召唤坐骑使用方法
    /// </summary>
    void UpdateFightMount() 
    {
        DestroyPreviewObj();
        // The character is drawn unmounted at x 60, beside the pet at x -60; isCallMount = true
        // enables the height swing in CharModelRotate_rotateEventMsg.
        actorInfoAry[8] = 0;
        CreateCharacterPreview(new Vector3(60, -163, 0), 260);
        CreatePetPreview(new Vector3(-60, -163, 0), 260);

        isRideMount = false;
        rideBtn.spriteName = "Btn_Green";
        topLabels["RideOrFight"].text = TEXT.LABEL("RIDE");
        topLabels["RideOrFight"].effectColor = COLOR.EffColor_Green;
        isCallMount = true;
        ResetPreviewModel();
    }
    /// <summary>
    /// 骑坐骑使用方法
    /// </summary>
    void UpdateRideMount()
    {
        DestroyPreviewObj();
        // The mount ID goes into element 8 so the character preview is built seated on it.
        actorInfoAry[8] = curTypeCardList[0].PetInfo.PetData.ID;
        CreateCharacterPreview(new Vector3(0, -163, 0), 260);
        Transform trans = characterObj.transform.Find(PLAYER.CurrentActor.data.Name + "(Clone)");
        trans = trans.Find("Dummy_Mount_Best/" + actorInfoAry[8] + "(Clone)");

        isRideMount = true;
        // The button turns orange with the LEAVE label while the riding preview is shown.
        rideBtn.spriteName = "Btn_Orange";
        topLabels["RideOrFight"].text = TEXT.LABEL("LEAVE");
        topLabels["RideOrFight"].effectColor = COLOR.EffColor_Orange;
        isCallMount = false;
        ResetPreviewModel();
    }
    /// <summary>
    /// 根据当前卡片切换骑乘或预览显示
    /// </summary>
    void SwitchMount()
    {
        // With an empty centre card, any preview is removed and nothing new is built.
        if (curTypeCardList[0].PetInfo == null)
        {
            DestroyPreviewObj();
            return;
        }
        actorInfoAry = PLAYER.GetCharacterEquipInfo();
        // The current ride mount is matched by PetInfo.ID and called pets by Pet_uid; both show
        // the riding preview.
        if (curTypeCardList[0].PetInfo.ID == PLAYER.CurrentActor.Info.mountId || PLAYER.CurrentActorInfo.fightMountIDList.Contains(curTypeCardList[0].PetInfo.Pet_uid))
        {
            UpdateRideMount();
            // Must follow UpdateRideMount, which clears isCallMount; a called pet therefore ends
            // with both isRideMount and isCallMount true.
            isCallMount = PLAYER.CurrentActorInfo.fightMountIDList.Contains(curTypeCardList[0].PetInfo.Pet_uid);
        }
        else
        {
            PreviewMount();
        }
    }
    void ResetPreviewModel()
    {
        preViewModel.localRotation = Quaternion.Euler(new Vector3(0, 221, 0));
    }
    void CreateCharacterPreview(Vector3 localPos, float scaleFactor)
    {
        characterObj = ZooUtil.MakePreviewCharacter(PLAYER.CurrentActorInfo.jobID, actorInfoAry, preViewModel, true);
        characterObj.transform.localPosition = localPos;
        characterObj.transform.localScale = Vector3.one * scaleFactor;
        // DestroyImmediate removes the collider in the same frame the preview is built.
        DestroyImmediate(characterObj.GetComponent<BoxCollider>());
    }
    void CreatePetPreview(Vector3 localPos, float scaleFactor)
    {
        petObj = ZooUtil.MakePreviewPet(curTypeCardList[0].PetInfo.PetData.Name, preViewModel, true, false);
        petObj.transform.localPosition = localPos;
        petObj.transform.localScale = Vector3.one * scaleFactor;
        DestroyImmediate(petObj.GetComponent<BoxCollider>());
    }

    IEnumerator ChangeAnim(Transform target)
    {
        // Waits end-of-frame steps until more than 0.01 s of Time.time has passed, then
        // cross-fades the first child Animator to "astd".
        float _time = Time.time;
        while (Time.time - _time <= .01f)
        {
            yield return new WaitForEndOfFrame();
        }
        if (target)
        {
            Animator _anim = target.GetComponentInChildren<Animator>();
            if (_anim)
            {
                _anim.CrossFade("astd", .01f);
            }
        }
    }

    /// <summary>
    /// RideMountBtnOnClick and CallMountBtnOnClick read these to choose between undoing and
    /// applying the current state.
    /// </summary>
    bool isRideMount = false,
         isCallMount = false;
    /// <summary>
    /// 人物特效触摸时触发的面板动画
    /// </summary>
    void OnEventAreaPress(GameObject go, bool state)
    {
        // Both press and release clear isDirty unless a tween is still running, so the next
        // gesture can page again; the press also records the start point.
        if (state)//按下鼠标
        {
            if (!isMoving)
                isDirty = false;
            lastPos = Input.mousePosition;
        }
        else//弹起鼠标
        {
            if (!isMoving)
                isDirty = false;
        }
    }
    void OnEventAreaDrag(GameObject go, Vector2 delta)
    {
        if (isDirty)
            return;
        // Zero deltas and purely vertical unit deltas never page.
        if (delta != Vector2.zero && delta != Vector2.up && delta != -Vector2.up)
        {
            Vector3 curPos = Input.mousePosition;
            Vector2 dragDir = Vector2.zero;
            Dictionary<float, Vector2> dic = new Dictionary<float, Vector2>();
            float angle1 = Vector2.Angle(delta, Vector2.right);
            float angle2 = Vector2.Angle(delta, -Vector2.right);
            // The two angles always sum to 180, so they are equal only at 90; returning here keeps
            // the two dictionary keys distinct.
            if (angle1 == 90 && angle2 == 90) return;
            dic.Add(angle1, Vector2.right);
            dic.Add(angle2, -Vector2.right);
            float angle = Mathf.Min(angle1, angle2);
            // Only deltas within 10 degrees of horizontal count: (10, 1) is about 5.7 degrees and
            // pages, while (5, 1) is about 11.3 degrees and is ignored.
            if (angle < 10)
            {
                dragDir = dic[angle];
            }
            float dis = Vector2.Distance(curPos, lastPos);
            if (dragDir != Vector2.zero && dis >= Screen.width * dragFactor && !isMoving)
            {
                // Dragging right calls GoRight, which moves to the previous item; dragging left
                // moves to the next one.
                if (dragDir == Vector2.right)
                    StartCoroutine(GoRight());
                else
                    StartCoroutine(GoLeft());
            }
        }
    }
    #region 选择框颜色刷新方法

    /// <summary>
    /// 初始化坐骑类型选择标签
    /// </summary>
    void InitMountTypes()
    {
        // The all-mounts toggle gets TypeID 0, followed by one toggle per PetType row; all share
        // group 1, so only one can be on.
        if (mountTypeGrid.childCount == 0)
        {
            UIGrid grid = mountTypeGrid.GetComponent<UIGrid>();
            Dictionary<int, string> temp = GetMountTypesName();//得到DataPropert表中Id和名字
            ListItem_MountType item = UI.CreateListItem<ListItem_MountType>(mountTypeGrid);
            item.OnInit(0, TEXT.LABEL("ALLMOUNT"));//坐骑框的初始值
            UIToggle toggle = item.GetComponent<UIToggle>();
            EventDelegate.Add(toggle.onChange, OnMountTypeValueChanged);
            toggle.group = 1;
            foreach (var attribute in temp)
            {
                item = UI.CreateListItem<ListItem_MountType>(mountTypeGrid);
                item.OnInit(attribute.Key, attribute.Value);
                toggle = item.GetComponent<UIToggle>();
                EventDelegate.Add(toggle.onChange, OnMountTypeValueChanged);
                toggle.group = 1;
            }
            grid.transform.GetChild(0).GetComponent<UIToggle>().value = true;//坐骑框显示的初始值
            // The panel is switched on around grid.Reposition so the layout runs while active,
            // then switched off again.
            base.gameObject.SetActive(true);
            grid.Reposition();
            base.gameObject.SetActive(false);
        }
    }
    Dictionary<int, string> GetMountTypesName()
    {
        Dictionary<int, string> dic = new Dictionary<int, string>();
        DataList dataList = DataListManager.inst.GetDataList("PetType");
        for (int i = 0; i < dataList.Count; i++)
        {
            Data element = dataList.GetByIndex(i);
            // Dictionary.Add throws ArgumentException if the table repeats a TypeID.
            dic.Add(element.GetInt("TypeID"), element.GetString("TypeName"));
        }
        return dic;
    }
    #endregion

    /// <summary>
    /// 切换坐骑类型时,展示当前坐骑,修改相关界面
    /// </summary>
    void OnMountTypeValueChanged()
    {
        // Grouped toggles fire on both the off and the on change; only the toggle that turned on
        // rebuilds the list.
        if (UIToggle.current.value)
        {
            curTypeDataList.Clear();
            ListItem_MountType item = UIToggle.current.GetComponent<ListItem_MountType>();
            curSelectedMountType = item.myTypeID;
            if (curSelectedMountType == 0)
            {
                for (int i = 0; i < PLAYER.m_petInfo_list.Count; i++)
                {
                    curTypeDataList.Append(PLAYER.m_petInfo_list[i]);
                }
            }
            else
            {
                for (int i = 0; i < PLAYER.m_petInfo_list.Count; i++)
                {
                    if (PLAYER.m_petInfo_list[i].PetData.GetInt("TypeID") == curSelectedMountType)
                    {
                        curTypeDataList.Append(PLAYER.m_petInfo_list[i]);
                    }
                }
            }
            // An empty filtered type shows a message and restores the previous toggle; an empty
            // all-mounts list is accepted and shows no cards.
            if (curTypeDataList.GetLength() <= 0 && curSelectedMountType != 0)
            {
                UI.FloatingBox(TEXT.LABEL("Pet_TypeNotExist"), GetComponent<UIPanel>().depth + 2, default(Color), 400, "UI", "Sound/system/button_click_2");
                if (curMountToggle)
                {
                    curMountToggle.value = true;
                    return;
                }
            }
            curMountToggle = UIToggle.current;
            SortCurPetInfoList();
            curTypeDataLen = curTypeDataList.GetLength();
            // A non-empty list starts the label at "1 / n".
            curDataIdx = (curTypeDataLen == 0) ? 0 : 1;

            UpdateCardCountLabel();

            for (int i = 0; i < 3; i++)
            {
                Share.PetInfo data = curTypeDataList.GetItemAt(i);
                curTypeCardList[i].Init(data);
                if (data != null && i == 0)
                {
                    // The integer ratio is divided before formatting, so 1550 becomes "15".
                    UpdateCurPetDescription(data.Name, data.PetData.GetString("Description"), (data.PetData.GetInt("EFF_MOVING_SPEED_RATIO") / 100).ToString(), data.IsOpen, data.OpenTime);
                }
            }
            // Exactly four items: card 3 gets the last item and card 4 stays empty. More than
            // four: card 4 gets the last item and card 3 the second-last (with 6 items, items 5
            // and 4). Three or fewer: both stay empty.
            if (curTypeDataLen == 4)
            {
                curTypeCardList[3].Init(curTypeDataList.GetItemAt(curTypeDataLen - 1));
                curTypeCardList[4].Init(null);
            }
            else
            {
                curTypeCardList[4].Init((curTypeDataLen > 3) ? curTypeDataList.GetItemAt(curTypeDataLen - 1) : null);
                curTypeCardList[3].Init((curTypeDataLen > 3) ? curTypeDataList.GetItemAt(curTypeDataLen - 2) : null);
            }
            SwitchMount();
        }
    }

    /// <summary>
    /// 更新当前坐骑的描述
    /// </summary>
    public void UpdateCurPetDescription(string pet_name, string pet_des, string eff_des, bool isOpen, TimeSpan openTime)
    {
        topLabels["PetName"].text = pet_name;
        topLabels["PetDes"].text = pet_des;
        // Opened pets stop any countdown and show the bonus. The active check matters because
        // Unity refuses to start coroutines on an inactive object, and OnClose passes isOpen true.
        if (isOpen)
        {
            if(this.gameObject.activeSelf)
                StartCoroutine(DoStopTimer(eff_des));
        }
        else
        {
            // The handle is kept so a later DoStopTimer can stop this countdown.
            timerCoroutine = StartCoroutine(DoStartTimer(eff_des, openTime));
        }
    }

    /// <summary>
    /// timerCoroutine holds DoStartTimer, and timerCoroutine1 holds the DoTimer it starts; a
    /// running DoTimer polls isTimerOver each frame and stops when it is true.
    /// </summary>
    private Coroutine timerCoroutine;
    private Coroutine timerCoroutine1;
    private bool isTimerOver = false;
    private IEnumerator DoStopTimer(string eff_des)
    {
        if (timerCoroutine != null)
            StopCoroutine(timerCoroutine);
        isTimerOver = true;
        yield return new WaitForEndOfFrame();    
        topLabels["EffDes"].text = TEXT.LABEL("PetExtraDamage")+ " [FAFF2B]+" + eff_des+"%[-]";
    }

    private IEnumerator DoStartTimer(string eff_des,TimeSpan openTime)
    {
        // Stops the previous countdown and raises the stop flag. After the frame ends it starts a
        // new DoTimer, which clears the flag itself, so this raise cannot cancel the new one.
        if (timerCoroutine1 != null)
            StopCoroutine(timerCoroutine1);
        isTimerOver = true;
        string effDes = TEXT.LABEL("PetExtraDamage") + " [FAFF2B]+" + eff_des + "%[-]";
        yield return new WaitForEndOfFrame();
        timerCoroutine1 = StartCoroutine(DoTimer(openTime, topLabels["EffDes"],effDes));
    }

    private IEnumerator DoTimer(TimeSpan ts,UILabel label,string eff_des)
    {
        isTimerOver = false;
        float lastTime = Time.time;
        int hour = (ts.TotalSeconds > 0) ? (ts.Days * 24 + ts.Hours): 0;
        int minute = (ts.TotalSeconds > 0) ? ts.Minutes : 0;
        int second = (ts.TotalSeconds > 0) ? ts.Seconds : 0;
        string timeStr = hour + TEXT.LABEL("HOURS") + minute + TEXT.LABEL("MINUTES") + second + TEXT.LABEL("Second");
        string msg = string.Format(TEXT.MESSAGE("PetOpenTimeGet"), timeStr);
        label.text = msg;
        // The count drops by one each time at least 1 s of Time.time has passed, borrowing like a
        // clock: 1 h 0 min 0 s becomes -1 s, then 59 s with minute -1, then 59 min with hour 0,
        // giving 0 h 59 min 59 s.
        while(!(hour <= 0 && minute <= 0 && second <= 0))
        {
            if (isTimerOver)
            {                                       //注意人物移动带来的上下张卡片的刷新
                break;
            }
            if(Time.time - lastTime >= 1)
            {
                second--;
                if (second < 0)
                {
                    second = 59;
                    minute--;
                }
                if(minute < 0)
                {
                    minute = 59;
                    hour--;
                }
                if(hour < 0)
                {
                    hour = 0;
                }
                lastTime = Time.time;
                timeStr = hour + TEXT.LABEL("HOURS") + minute + TEXT.LABEL("MINUTES") + second + TEXT.LABEL("Second");
                msg = string.Format(TEXT.MESSAGE("PetOpenTimeGet"), timeStr);
                label.text = msg;
            }
            yield return new WaitForEndOfFrame();
        }
        // When the count reaches zero or is stopped, the label switches from the countdown to the
        // bonus text.
        topLabels["EffDes"].text = eff_des;
    }

    /// <summary>
    /// 把当前座驾或召唤的坐骑排到列表最前
    /// </summary>
    void SortCurPetInfoList()
    {
        // Lists of zero or one item are left as they are.
        if (curTypeDataList.GetLength() <= 1)
            return;
        DbNode<Share.PetInfo> node = curTypeDataList.Head;
        while(node != null)
        {
            // Only the first match is moved, and the walk ends after one full lap, when Next
            // returns to Head.
            if (node.Data.Type_id == PLAYER.CurrentActor.Info.mountId || PLAYER.CurrentActorInfo.fightMountIDList.Contains(node.Data.Pet_uid))
            {
                if (node != curTypeDataList.Head)
                {
                    // For the tail, moving the Head and Tail pointers back one step is enough,
                    // because the links already close the circle: in A B C D with D matching, the
                    // order becomes D A B C.
                    if (node == curTypeDataList.Tail)
                    {
                        curTypeDataList.Tail = node.Prev;
                        curTypeDataList.Head = node;
                        curTypeDataList.Tail.Next = curTypeDataList.Head;
                    }
                    else 
                    {
                        // For a middle node, it is unlinked and relinked between Tail and Head,
                        // then made Head: in A B C D with C matching, the order becomes C A B D.
                        node.Prev.Next = node.Next;
                        node.Next.Prev = node.Prev;
                        curTypeDataList.Tail.Next = node;
                        node.Prev = curTypeDataList.Tail;
                        node.Next = curTypeDataList.Head;
                        curTypeDataList.Head.Prev = node;
                        curTypeDataList.Head = node;
                    }
                }
                break;
            }
            if (node.Next == curTypeDataList.Head)
                break;
            node = node.Next;
        }
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private void OnCloseBtnClick(GameObject go)
    {
        UIGrid grid = mountTypeGrid.GetComponent<UIGrid>();
        UIToggle toggle = grid.transform.GetChild(0).GetComponent<UIToggle>();
        // The all-mounts toggle is forced off so that the true assigned in OnOpen registers as a
        // change and rebuilds the list.
        toggle.optionCanBeNone = true;
        toggle.value = false;
        toggle.optionCanBeNone = false;
        UI.SetVisiblePanel<Panel_Mount>(false);
        if (CloseEvent != null)
            CloseEvent();
    }
    /// <summary>
    /// 卡片左滑动画方法
    /// </summary>
    /// <returns></returns>
    private IEnumerator GoLeft()
    {
        SOUND.PlaySound("Sound/system/skill_window_close");
        canClickPageBtn = false;
        // Moves to the next item, the one in the centre card's rightDirItem; if that is empty, a
        // message is shown and nothing moves.
        var _b = curTypeCardList[0].rightDirItem.PetInfo == null;
        if (_b)
        {
            isMoving = false;
            isDirty = false;
            UI.MessageLine<Panel_Mount>("MountUI_IsLastCard", false);
        }
        else
        {
            checkMark.enabled = false;
            curDataIdx++;
            // The index wraps from the last item back to 1: with 3 items, 3 becomes 1.
            if (curDataIdx > curTypeDataLen)
            {
                curDataIdx = 1;
            }
            isMoving = true;
            isDirty = true;
            for (int i = curTypeCardList.Count - 1; i >= 0; i--)
            {
                curTypeCardList[i].GoLeft();
            }
        }
        // The loop ends once CardTweenFinish clears isMoving; with no move it exits at once.
        while (isMoving)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!_b)
        {
            if (!isMoving)
            {
                checkMark.depth++;
                UpdateCardCountLabel();
                if (curTypeDataLen > 0)
                {
                    checkMark.enabled = true;
                }
                // The card that slid into the centre becomes index 0 before the description and
                // preview are read from it.
                SortCardListLeft();
                if (curTypeCardList[0].PetInfo.ID != PLAYER.GiftMount.Id)
                {
                    UpdateCurPetDescription(curTypeCardList[0].PetInfo.Name, curTypeCardList[0].PetInfo.PetData.GetString("Description"), (curTypeCardList[0].PetInfo.PetData.GetInt("EFF_MOVING_SPEED_RATIO")/100).ToString(), curTypeCardList[0].PetInfo.IsOpen, curTypeCardList[0].PetInfo.OpenTime);
                }
                else
                {
                    // The gift mount skips the countdown and shows its bonus directly.
                    float eff_des = curTypeCardList[0].PetInfo.PetData.GetInt("EFF_MOVING_SPEED_RATIO") / 100;
                    StartCoroutine(DoStopTimer(eff_des.ToString()));
                }
                SwitchMount();
                canClickPageBtn = true;
            }
        }
        // Always re-enables the arrows, including when there was nothing to page to.
        canClickPageBtn = true;
        yield return null;
    }
    /// <summary>
    /// 卡片右滑动画方法
    /// </summary>
    /// <returns></returns>
    private IEnumerator GoRight()
    {
        SOUND.PlaySound("Sound/system/skill_window_close");
        canClickPageBtn = false;
        // Moves to the previous item, the one in the centre card's leftDirItem.
        var _b = curTypeCardList[0].leftDirItem.PetInfo == null;
        if (_b) {
            isMoving = false;
            isDirty = false;
            UI.MessageLine<Panel_Mount>("MountUI_IsFirstCard", false);
        }
        else
        {
            checkMark.enabled = false;
            curDataIdx--;
            // The index wraps from 1 to the last item.
            if (curDataIdx < 1)
            {
                curDataIdx = curTypeDataLen;
            }
            isMoving = true;
            isDirty = true;
            for (int i = 0; i < curTypeCardList.Count; i++)
            {
                curTypeCardList[i].GoRight();
            }
        }

        while (isMoving)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!_b)
        {
            if (!isMoving)
            {
                checkMark.depth++;
                UpdateCardCountLabel();
                if (curTypeDataLen > 0)
                {
                    checkMark.enabled = true;
                }
                SortCardListRight();
                if (curTypeCardList[0].PetInfo.ID != PLAYER.GiftMount.Id)
                {
                    UpdateCurPetDescription(curTypeCardList[0].PetInfo.Name, curTypeCardList[0].PetInfo.PetData.GetString("Description"), (curTypeCardList[0].PetInfo.PetData.GetInt("EFF_MOVING_SPEED_RATIO")/100).ToString(), curTypeCardList[0].PetInfo.IsOpen, curTypeCardList[0].PetInfo.OpenTime);
                }
                else
                {
                    float eff_des = curTypeCardList[0].PetInfo.PetData.GetInt("EFF_MOVING_SPEED_RATIO") / 100;
                    StartCoroutine(DoStopTimer(eff_des.ToString()));
                }
                SwitchMount();
            }
        }

        canClickPageBtn = true;
        yield return null;
    }
    #region 卡片数量计数器
    /// <summary>
    /// 卡片右侧列表きり替え
    /// </summary>
    private void SortCardListRight()
    {
        // Rotates right: [a, b, c, d, e] becomes [e, a, b, c, d].
        ListItem_MountCard item = curTypeCardList[curTypeCardList.Count - 1];
        for (int i = curTypeCardList.Count - 1; i > 0; i--)
        {
            curTypeCardList[i] = curTypeCardList[i - 1];
        }
        curTypeCardList[0] = item;
    }
    /// <summary>
    /// 卡片左侧列表きり替え
    /// </summary>
    private void SortCardListLeft()
    {
        // Rotates left: [a, b, c, d, e] becomes [b, c, d, e, a].
        ListItem_MountCard item = curTypeCardList[0];
        for (int i = 0; i < curTypeCardList.Count - 1; i++)
        {
            curTypeCardList[i] = curTypeCardList[i + 1];
        }
        curTypeCardList[curTypeCardList.Count - 1] = item;
    }
    /// <summary>
    /// 卡片计数显示更新
    /// </summary>
    private void UpdateCardCountLabel()
    {
        if (curTypeDataLen > 0)
        {
            // For example "2 / 7"; an empty list shows nothing and hides the check mark.
            curMountCountLabel.text = string.Format("{0} / {1}", curDataIdx, curTypeDataLen);
            checkMark.enabled = true;
        }
        else
        {
            curMountCountLabel.text = string.Empty;
            checkMark.enabled = false;
        }
    }
    #endregion

    /// <summary>
    /// 关闭时提前销毁对象,切换时防止出错
    /// </summary>
    void DestroyPreviewObj()
    {
            // Both fields keep references to the destroyed objects; Unity's == reports them as
            // null, so the check in CharModelRotate_rotateEventMsg fails until new previews are
            // built.
            DestroyImmediate(characterObj);
            DestroyImmediate(petObj);
    }
    #region 重写IPanel方法
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Mount>(this);
        topLabels = UI.GetUIElement<UILabel>(transform);

        mainPanel = transform.Find("Panel_Main");

        preViewModel = mainPanel.Find("MainModel");
        cardListPanel = mainPanel.Find("Panel_CardList");
        curMountCountLabel = mainPanel.Find("Label_Page").GetComponent<UILabel>();
        mountTypeGrid = mainPanel.Find("MountTypesGrid");
        petTreePanel = transform.Find("Panel_PetTree").GetComponent<Panel_PetTree>();
        petTreePanel.Init(this);
        
        // Cards are kept in GetComponentsInChildren order, and those with IsNegativeSide set are
        // left out of curTypeCardList.
        ListItem_MountCard[] cardArray = cardListPanel.GetComponentsInChildren<ListItem_MountCard>();
        // The prefab held the five paging cards.
        if (cardArray.Length == 0) cardArray = new[] { 0, 1, 2, 3, 4 }.Select(i => UI.CreateListItem<ListItem_MountCard>(cardListPanel)).ToArray();
        checkMark = cardListPanel.Find("Sprite_CheckMark").GetComponent<UISprite>();
        rideBtn = mainPanel.Find("Sprite_RideBtn").GetComponent<UISprite>();
        foreach (var card in cardArray)
        {
            if (!card.IsNegativeSide)
            {
                curTypeCardList.Add(card);
            }
        }

        messageLine = UI.CreateObjectItem<Widget_MessageLine>(cardListPanel);
        messageLine.OnInit();
        messageLine.transform.localPosition = Vector3.zero;
        messageLine.GetComponentInChildren<UILabel>().depth = 100;
    }
    struct PanelInfo
    {
        public IPanel panel;
        public int offX;
        public int offY;
        public Vector3 pos;
    }
    /// <summary>
    /// Preview heights for the side-by-side view; the middle value matches the y at which the
    /// previews are created.
    /// </summary>
    float previewModelTopY = -153.0f, previewModelMidY = -163.0f, previewModelBtmY = -173.0f;
    private void CharModelRotate_rotateEventMsg(object sender, System.EventArgs e)
    {
        // Runs only in the called state, not while riding, and only while both previews exist.
        if (characterObj != null && petObj != null)
        {
            if (!isRideMount && isCallMount)
            {
                float id = preViewModel.localRotation.eulerAngles.y;
                Vector3 characPos = characterObj.transform.localPosition;
                Vector3 petPos = petObj.transform.localPosition;
                // The model heights swing in opposite directions with the y rotation: at 90 the
                // character is at -173 and the pet at -153, at 270 the reverse, and at 0 and 180
                // both are at -163; at 45 the character is at -168 and the pet at -158.
                if (id >= 0 && id <= 90)
                {
                    characPos.y = Mathf.Lerp(previewModelMidY, previewModelBtmY, id / 90.0f);
                    petPos.y = Mathf.Lerp(previewModelMidY, previewModelTopY, id / 90.0f);
                }
                else if (id > 90 && id <= 180)
                {
                    characPos.y = Mathf.Lerp(previewModelBtmY, previewModelMidY, (id - 90.0f) / 90.0f);
                    petPos.y = Mathf.Lerp(previewModelTopY, previewModelMidY, (id - 90.0f) / 90.0f);
                }
                else if (id > 180 && id <= 270)
                {
                    characPos.y = Mathf.Lerp(previewModelMidY, previewModelTopY, (id - 180.0f) / 90.0f);
                    petPos.y = Mathf.Lerp(previewModelMidY, previewModelBtmY, (id - 180.0f) / 90.0f);
                }
                else if (id > 270 && id <= 360)
                {
                    characPos.y = Mathf.Lerp(previewModelTopY, previewModelMidY, (id - 270.0f) / 90.0f);
                    petPos.y = Mathf.Lerp(previewModelBtmY, previewModelMidY, (id - 270.0f) / 90.0f);
                }
                characterObj.transform.localPosition = characPos;
                petObj.transform.localPosition = petPos;
            }
        }
    }
    void SaveOpenedPanel()
    {
        mSavedPanel.Clear();
        Panel_CharacterInfo panel1 = UI.GetPanel<Panel_CharacterInfo>();
        Panel_PropertyDetail panel2 = UI.GetPanel<Panel_PropertyDetail>();
        Panel_Package panel3 = UI.GetPanel<Panel_Package>();
        // PanelInfo is a struct, so each Add stores a copy; later assignments to info do not
        // change entries already added.
        PanelInfo info = new PanelInfo();
        if (panel1.IsVisible())
        {
            info.panel = panel1;
            info.pos = panel1.transform.position;
            mSavedPanel.Add(info);
            panel1.SetVisible(false);
        }
        if (panel2.IsVisible())
        {
            info.panel = panel2;
            info.pos = panel2.transform.position;
            mSavedPanel.Add(info);
            panel2.SetVisible(false);
        }
        if (panel3.IsVisible())
        {
            info.panel = panel3;
            info.pos = panel3.transform.position;
            mSavedPanel.Add(info);
            panel3.SetVisible(false);
        }
    }

    void RecoverOpenedPanel()
    {
        // Each saved panel is shown again at its saved world position; the list is then cleared,
        // so a second call does nothing.
        foreach (var info in mSavedPanel)
        {
            info.panel.SetVisible(true);
            info.panel.transform.position = info.pos;
        }
        mSavedPanel.Clear();
    }

    protected override void OnOpen()
    {
        // Pairs with the unsubscribe in OnClose so reopening does not attach the handler twice;
        // selecting the first toggle rebuilds the card list.
        CharModelRotate.rotateEventMsg += CharModelRotate_rotateEventMsg;
        mountTypeGrid.GetChild(0).GetComponent<UIToggle>().value = true;
    }

    protected override void OnClose()
    {
        CharModelRotate.rotateEventMsg -= CharModelRotate_rotateEventMsg;
        // isOpen true makes the description path stop any countdown instead of starting one.
        UpdateCurPetDescription(string.Empty, string.Empty, string.Empty, true, new TimeSpan());
        DestroyPreviewObj();
        RecoverOpenedPanel();
    }
    protected override void OnInvalidate()
    {
    }

    protected override void OnUpdate()
    {
        float delta = Time.deltaTime;
        // The message line is advanced every frame by the frame time.
        messageLine.Process(delta);
    }
    #endregion
}
