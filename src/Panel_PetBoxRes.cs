/*
 * Shows the result of a one-draw or ten-draw pet box and offers to draw again. Init fills either
 * the single reward slot or the first rewardList.Count table children. Opening plays the box
 * effect and sounds with every control hidden. After 1.6 s, OnInvalidate works out the free-draw
 * countdowns and resets the table items. It then either shows the single result, or starts
 * DoItemPos, which reveals the table items one by one. DoItemPos pauses on high-quality pets until
 * OnClickMask runs ClickMaskEff, which resumes the reveal through Continue. A 60 s DoClose
 * coroutine hides the panel. OnClickBuy checks currency and requests another draw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_PetBoxRes : IPanel 
{
    //按钮回调事件包装
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();		//完成回调

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Transform tabGroup;
    private int tabIndex;
    /// <summary>
    /// Drives the currency check and the draw request in OnClickBuy. Icons and titles follow
    /// PLAYER.isCostDiamond instead.
    /// </summary>
    private bool isDiamond;//当前是免费的还是水晶球
    private Transform item1;
    private UITable table;
    private GameObject petObj;
    private Transform mainModel;
    /// <summary>
    /// A Count above 1 selects the ten-draw table layout; otherwise the single slot is used.
    /// </summary>
    private List<PetBoxReward> rewardList = new List<PetBoxReward>();
    /// <summary>
    /// Position that Reset puts every table item back to before a reveal.
    /// </summary>
    private Vector3 originPos = new Vector3(341, -65, 0);
    /// <summary>
    /// Final slots for the ten reveals: two rows of five, 150 apart horizontally and 160 apart
    /// vertically, indexed by curIdx.
    /// </summary>
    private Vector3[] posAry = new Vector3[]
    {
        new Vector3(40,0,0),
        new Vector3(190,0,0),
        new Vector3(340,0,0),
        new Vector3(490,0,0),
        new Vector3(640,0,0),
        new Vector3(40,-160,0),
        new Vector3(190,-160,0),
        new Vector3(340,-160,0),
        new Vector3(490,-160,0),
        new Vector3(640,-160,0)
    };
    /// <summary>
    /// Minimum gap in seconds between reveals, also used as the delay before Continue.
    /// </summary>
    private float interval = 0.1f;
    private float duration = 0.3f;
    /// <summary>
    /// True while a high-quality pet preview waits for OnClickMask; DoItemPos does not advance
    /// while it is set.
    /// </summary>
    private bool isPause;
    private int curIdx;
    /// <summary>
    /// Not null only while a paused reveal waits for OnClickMask.
    /// </summary>
    private GameObject petItem;
    private ListItem_PetBoxReward petItemBox;

    /// <summary>
    /// Time left until the next free draw. Zero or negative means a draw is free now.
    /// </summary>
    public System.TimeSpan fruitTS = new System.TimeSpan();
    public System.TimeSpan crystalTS = new System.TimeSpan();
    /// <summary>
    /// False between PlayOpenEff and OpenFinish, which makes OnInvalidate return without doing
    /// anything.
    /// </summary>
    bool isFinishEff = true;

    //公用函数
    //初始化
    public void Init(List<PetBoxReward> rewardList, bool isDiamond)
    {
        // rewardList must not be empty, because the single-draw branch reads index 0.
        this.rewardList = rewardList;
        this.isDiamond = isDiamond;
        //如果是10个就显示Table 1个就显示单个
        if (rewardList.Count > 1)
        {
            //界面处理
            for (int i = 0; i < rewardList.Count; i++)
            {
                // The table needs at least rewardList.Count children, in reveal order.
                ListItem_PetBoxReward item = table.transform.GetChild(i).GetComponent<ListItem_PetBoxReward>();
                item.Init(rewardList[i]);
            }
        }
        else
        {
            ListItem_PetBoxReward item = item1.GetComponent<ListItem_PetBoxReward>();
            item.Init(rewardList[0]);
			// The single reward gets its label at once; ten-draw labels are set as each item
			// lands.
			item.setLabel();
        }
    }

    //UI初始化
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetBoxRes>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        //缓存UI元素
        table = transform.Find("Table").GetComponent<UITable>();
        item1 = transform.Find("SItem1");
        mainModel = transform.Find("PetPreivew/MainModel");
        //绑定委托
        UIEventListener.Get(mSprites["OK"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Buy"].gameObject).onClick = OnClickBuy;
        UIEventListener.Get(mSprites["Buy10"].gameObject).onClick = OnClickBuy;
    }
    protected override void OnOpen()
    {
        //开场特效
        PlayOpenEff();
    }

    System.DateTime GetDiscountCloseTime()
    {
        // Server open time plus PetTreasureDay days, truncated to midnight. For example, an open
        // time of 10:30 with 3 days gives midnight at the start of the third day after opening.
        System.DateTime openDate = System.DateTime.Parse(ServerManager.Instance.CurServer.OpenTime);
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("ConstConfig", 1);
        int lastDays = data.GetInt("PetTreasureDay");
        openDate = openDate.AddDays(lastDays);
        System.DateTime tarDate = new System.DateTime(openDate.Year, openDate.Month, openDate.Day, 0, 0, 0);
        return tarDate;
    }

    public void PlayOpenEff()
    {
        SOUND.PlaySound("Sound/system/pet_chest_open");
        StartCoroutine(SOUND.PlaySoundDelay("Sound/New_Skill/eff_1016_smoke", 0.3f));
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/boom_shot", 1f));
        isFinishEff = false;
        // Hides every control and result so only the box effect shows; OnInvalidate brings back
        // whatever applies.
        mSprites["Gold10"].enabled = false;
        mSprites["Diamond10"].enabled = false;
        mLabels["Cost10"].enabled = false;
        mSprites["Buy10"].gameObject.SetActive(false);
        mSprites["Gold"].enabled = false;
        mSprites["Diamond"].enabled = false;
        mSprites["Buy"].gameObject.SetActive(false);
        mLabels["FreeTime"].enabled = false;
        mSprites["OK"].gameObject.SetActive(false);
        mLabels["Msg"].text = string.Empty;
        item1.gameObject.SetActive(false);
        table.gameObject.SetActive(false);
        mSprites["Title"].gameObject.SetActive(false);

        // The effect prefab follows PLAYER.isCostDiamond. Either one is destroyed after 2.2 s,
        // which is after OpenFinish at 1.6 s.
        if (PLAYER.isCostDiamond)
        {
            GameObject box = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_petbox", transform, true);
            box.transform.localPosition = new Vector2(0, -70);
            box.transform.localRotation = Quaternion.Euler(new Vector3(7.16f, -180, 0));
            ZooUtil.ChangeLayersRecursively(box.transform, LayerMask.NameToLayer("UI_Overstory"));
            Destroy(box, 2.2f);
        }
        else
        {
            GameObject box = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_petbox2", transform, true);
            box.transform.localPosition = new Vector2(0, -70);
            box.transform.localRotation = Quaternion.Euler(new Vector3(7.16f, -180, 0));
            ZooUtil.ChangeLayersRecursively(box.transform, LayerMask.NameToLayer("UI_Overstory"));
            Destroy(box, 2.2f);
        }
        StartCoroutine(OpenFinish());
    }

    IEnumerator OpenFinish()
    {
        // The effect flag is cleared only after this delay, and OnInvalidate is then called
        // directly to lay out the results.
        yield return new WaitForSeconds(1.6f);
        isFinishEff = true;
        OnInvalidate();
    }

    protected override void OnInvalidate()
    {
        if(!isFinishEff)
        {
            return;
        }

        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
        int freeNum = PLAYER.FruitFreeNum - PLAYER.fruitFreeNum;
        // Picks the interval key from the number of free draws used. Both 0 and 1 read
        // FruitFreeInterval1, and 3 reads FruitFreeInterval3.
        int time = data.GetInt("FruitFreeInterval" + ((freeNum == 0 || freeNum == 1) ? 1 : freeNum));
        // 免费算法，所有玩家需系统同步
        System.DateTime fruitTime = new System.DateTime(PLAYER.fruitTime.Year, PLAYER.fruitTime.Month, PLAYER.fruitTime.Day,
            PLAYER.fruitTime.Hour, PLAYER.fruitTime.Minute, PLAYER.fruitTime.Second);
        // Remaining time equals the last free time plus the interval minus the synced server time;
        // a positive value means the player still has to wait.
        fruitTS = fruitTime.AddSeconds(time) - Singleton<RefreshTimer>.inst.GetSyncTime();
        time = data.GetInt("CrystalFreeInterval");
        System.DateTime crystalTime = new System.DateTime(PLAYER.crystalTime.Year, PLAYER.crystalTime.Month, PLAYER.crystalTime.Day,
            PLAYER.crystalTime.Hour, PLAYER.crystalTime.Minute, PLAYER.crystalTime.Second);
        crystalTS = crystalTime.AddSeconds(time) - Singleton<RefreshTimer>.inst.GetSyncTime();
        // Puts the table items back at originPos with zero alpha and curIdx at 0, ready for a
        // fresh reveal.
        Reset();
		
        // Cancels any running DoClose, DoTimer or DoItemPos, so each layout restarts the 60 s
        // auto-close.
        StopAllCoroutines();
        StartCoroutine(DoClose());
        //如果是抽10次
        if (rewardList.Count > 1)
        {
            // In ten-draw mode, OK and buy-ten stay hidden until DoItemPos finishes revealing all
            // items.
            mSprites["Gold"].enabled = false;
            mSprites["Diamond"].enabled = false;
            mSprites["Buy"].gameObject.SetActive(false);
            mLabels["FreeTime"].enabled = false;
            mSprites["Buy10"].gameObject.SetActive(false);
            mSprites["OK"].gameObject.SetActive(false);

            mSprites["Gold10"].enabled = false;
            mSprites["Diamond10"].enabled = false;
            mLabels["Cost10"].enabled = false;

            mSprites["Title"].gameObject.SetActive(true);
            if (PLAYER.isCostDiamond)
            {
                mLabels["Msg"].text = TEXT.LABEL("Msg0");
                mSprites["Title"].spriteName = "title_bg";
                mSprites["TitleZ"].spriteName = "Shenmi_Title";
            }
            else
            {
                mLabels["Msg"].text = TEXT.LABEL("Msg1");
                mSprites["Title"].spriteName = "title_bg2";
                mSprites["TitleZ"].spriteName = "Putong_Title";
            }
            //将界面转为Table排序界面 显示奖励列表
            item1.gameObject.SetActive(false);
            table.gameObject.SetActive(true);
            StartCoroutine(DoItemPos());
        }
        //如果是抽1次
        else
        {
            mSprites["Gold10"].enabled = false;
            mSprites["Diamond10"].enabled = false;
            mLabels["Cost10"].enabled = false;
            mSprites["Buy10"].gameObject.SetActive(false);

            mSprites["Buy"].gameObject.SetActive(true);
            mLabels["FreeTime"].enabled = true;
            mSprites["OK"].gameObject.SetActive(true);
            mSprites["Title"].gameObject.SetActive(true);

            if (PLAYER.isCostDiamond)
            {
                mSprites["Gold"].enabled = false;
                mSprites["Diamond"].enabled = true;

                mLabels["Msg"].text = TEXT.LABEL("Msg2");
                mSprites["Title"].spriteName = "title_bg";
                mSprites["TitleZ"].spriteName = "Shenmi_Title";

                mLabels["Buy"].text = PLAYER.CrystalCostOne.ToString();
                // The countdown runs only while time remains. DoTimer is started by name so that
                // StopCoroutine("DoTimer") can stop it.
                if (crystalTS.Ticks > 0)
                {
                    StopCoroutine("DoTimer");
                    StartCoroutine("DoTimer", crystalTS);
                }
                else
                {
                    mLabels["FreeTime"].enabled = false;
                }
                SOUND.PlaySound("Sound/system/button_click_skill_up_ok");

            }
            else
            {
                mSprites["Gold"].enabled = true;
                mSprites["Diamond"].enabled = false;

                mLabels["Msg"].text = TEXT.LABEL("Msg3");
                mSprites["Title"].spriteName = "title_bg2";
                mSprites["TitleZ"].spriteName = "Putong_Title";

                mLabels["Buy"].text = PLAYER.FruitCostOne.ToString();

                if (fruitTS.Ticks > 0)
                {
                    StopCoroutine("DoTimer");
                    StartCoroutine("DoTimer", fruitTS);
                }
                else
                {
                    mLabels["FreeTime"].enabled = false;
                }
                SOUND.PlaySound("Sound/system/button_click_skill_up_ok");

            }

			table.gameObject.SetActive(false);
            // Qualities 5 to 99 open the large pet preview; any other pet quality only plays the
            // slot's own effect.
            if (rewardList[0].IsPet)
            {
				ListItem_PetBoxReward boxItem = item1.GetComponent<ListItem_PetBoxReward>();
				PetInfoNew petInfo = (PetInfoNew)boxItem.rewardInfo;
				if(petInfo.Quality > 4 && petInfo.Quality < 100)
				{

					Panel_PetPreviewNew panel  = UI.GetPanel<Panel_PetPreviewNew>();
					panel.Init(petInfo,true,true,false);
					panel.SetVisible(true);
				}else
				{
					boxItem.playEff();
				}
			}
            //界面处理
            item1.gameObject.SetActive(true);
        }
    }

    IEnumerator DoClose()
    {
        // Hides the panel automatically after 60 s, unless OnInvalidate restarts this timer.
        yield return new WaitForSeconds(60);
        Reset();
        SetVisible(false);
    }

    IEnumerator DoTimer(System.TimeSpan ts)
    {
        // Counts down from the hour, minute and second parts of ts once per second of Time.time.
        // The DateTime is used only to format the text as HH : mm : ss.
        float lastTime = Time.time;
        int hour = ts.Hours;
        int minute = ts.Minutes;
        int second = ts.Seconds;
        System.DateTime dt = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day,
            hour, minute, second);
        string s = string.Format("{0:HH : mm : ss}", dt);
        mLabels["FreeTime"].text = TEXT.LABEL("NextFree") + s;

        while (hour > 0 || minute > 0 || second > 0)
        {
            if (Time.time - lastTime >= 1)
            {
                second--;
                // Borrowing, for example 1:00:00 gives second -1, which becomes 59 and takes a
                // minute; minute -1 then becomes 59 and takes an hour, giving 0:59:59.
                if (second < 0)
                {
                    second = 59;
                    minute--;
                }
                if (minute < 0)
                {
                    minute = 59;
                    hour--;
                }
                if (hour < 0)
                {
                    hour = 0;
                }
                lastTime = Time.time;

                dt = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day,
                hour, minute, second);
                s = string.Format("{0:HH : mm : ss}", dt);
                mLabels["FreeTime"].text = TEXT.LABEL("NextFree") + s;
            }
            // Checks once per frame, but the text changes only after a full second has passed.
            yield return new WaitForEndOfFrame();
        }
        // At zero, the countdown label is hidden.
        mLabels["FreeTime"].enabled = false;
    }

    IEnumerator DoItemPos()
    {
        float lastTime = Time.time;
        // Reveals exactly ten table children, one for each posAry slot.
        while (curIdx < 10)
        {
            if (Time.time - lastTime > interval && !isPause)
            {
                ListItem_PetBoxReward item = table.transform.GetChild(curIdx).GetComponent<ListItem_PetBoxReward>();
                //放大
                item.transform.localScale = new Vector2(1.2f,1.2f);

                PetInfoNew petInfo = null;
                if(item.rewardInfo.IsPet)
                {
                    petInfo = (PetInfoNew)item.rewardInfo;
                }
				// A pet of quality 5 to 99 pauses the reveal. curIdx stays on this item so
				// ClickMaskEff can finish it.
				if(item.rewardInfo.IsPet && petInfo.Quality > 4 && petInfo.Quality < 100)
				{
					isPause = true;
                    petItem = item.gameObject;
                    petItemBox = item;

					Panel_PetPreviewNew panel = UI.GetPanel<Panel_PetPreviewNew>();
									panel.Init(petInfo,true,true,false);
									panel.SetVisible(true);
										
					}else
					{
						lastTime = Time.time;
						TweenAlpha.Begin(item.gameObject,0.2f,1);
						SOUND.PlaySound("Sound/system/button_click_skill_up_ok");
						
						if(item.rewardInfo.IsPet)
						{
							item.playEff();
							// Pets get 0.6 s for their effect to play, and other rewards get 0.5
							// s.
							yield return new WaitForSeconds(0.6f);
						}else
						{
							yield return new WaitForSeconds(0.5f);
						}
						TweenPosition.Begin(item.gameObject, duration,posAry[curIdx]);
						TweenScale.Begin(item.gameObject, duration, Vector3.one);
						yield return new WaitForSeconds(duration);
						item.setLabel();
						curIdx++;
					}
            }
            yield return new WaitForEndOfFrame();
        }

        // Once all ten are revealed, the buy-ten cost is shown. Before the discount close time,
        // the crystal cost is scaled and truncated: a factor of 0.8 on 300 gives 240.
        int cost10 = PLAYER.CrystalCostTen;
        System.DateTime nowTime = Singleton<RefreshTimer>.inst.GetSyncTime();
        System.DateTime closeTime = GetDiscountCloseTime();
        if (nowTime < closeTime)
        {
            cost10 = (int)(DataProperty.DataListManager.inst.GetData("ConstConfig", 1).GetFloat("PetTreasureDiscount") * cost10);
        }
        mSprites["Buy10"].gameObject.SetActive(true);
        mSprites["OK"].gameObject.SetActive(true);

        if (PLAYER.isCostDiamond)
        {
            mSprites["Gold10"].enabled = false;
            mSprites["Diamond10"].enabled = true;
            mLabels["Cost10"].enabled = true;
            mLabels["Cost10"].text = cost10.ToString();
        }
        else
        {
            mSprites["Gold10"].enabled = true;
            mSprites["Diamond10"].enabled = false;
            mLabels["Cost10"].enabled = true;
            // The fruit ten-draw cost is shown without any discount.
            mLabels["Cost10"].text = PLAYER.FruitCostTen.ToString();
        }

    }
    void Reset()
    {
        isPause = false;
        curIdx = 0;
        petItem = null;
        foreach (Transform item in table.transform)
        {
            item.localPosition = originPos;
            // Alpha 0 keeps each item invisible until its reveal fades it in.
            item.GetComponent<UIWidget>().alpha = 0;
        }
    }

    //关闭界面
    void OnClickClose(GameObject go)
    {
        // Lets a guide flow react to the panel closing before it is hidden.
        if(GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }
        Reset();
        SetVisible(false);
    }

    void CreateObj(PetInfoNew petInfo)
    {
        // Replaces any earlier preview pet under mainModel with a new one for petInfo.
        DestroyImmediate(petObj);
        petObj = ZooUtil.MakePreviewPet(petInfo.Id.ToString(), mainModel, true, false);
        petObj.transform.localPosition = Vector3.up * -90;
        petObj.transform.localScale = Vector3.one * 280;
    }
    /// <summary>
    /// 点击动画
    /// </summary>
    public void OnClickMask()
    {
        // A paused reveal is finished first; otherwise a click on the single result replays its
        // effect.
        if (petItem != null)
        {
            StartCoroutine(ClickMaskEff());
        }
        else if (item1.gameObject.activeSelf)
        {
            SOUND.PlaySound("Sound/system/button_click_skill_up_ok");
            var boxItem = item1.GetComponent<ListItem_PetBoxReward>();
            boxItem.playEff();
        }
    }
    IEnumerator ClickMaskEff()
    {
        // curIdx still points at the paused item, because DoItemPos did not advance it.
        ListItem_PetBoxReward item = table.transform.GetChild(curIdx).GetComponent<ListItem_PetBoxReward>();
		TweenAlpha.Begin(petItem,0.2f,1);
		// Clearing petItem means a second click during this effect falls through to the
		// single-slot check, which does nothing in ten-draw mode.
		petItem = null;

		SOUND.PlaySound("Sound/system/button_click_skill_up_ok");
        
        if(item.rewardInfo.IsPet)
        {
            item.playEff();
            yield return new WaitForSeconds(0.6f);
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
        }
        TweenPosition.Begin(item.gameObject, duration, posAry[curIdx]);
        TweenScale.Begin(item.gameObject, duration, Vector3.one);
        yield return new WaitForSeconds(duration);
        item.setLabel();
        // After interval, Continue moves to the next item and unpauses DoItemPos.
        Invoke("Continue", interval);
    }
    #region buy
    /// <summary>
    /// Answering yes opens the coin purchase panel.
    /// </summary>
    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
            panel.Init();
            panel.SetVisible(true);
        }
    }
    void OnClickBuy(GameObject go)
    {
        // Ten-draw or single draw follows the layout shown. Enough currency shows the wait UI and
        // requests a draw of 1 or 10; otherwise a message box appears.
        if (rewardList.Count > 1)
        {
            if (!isDiamond)
            {
                if (PLAYER.Currrencise[CurrenciesType.GOLD] >= PLAYER.FruitCostTen)
                {
                    UI.Wait();
                    NET.GAME_REQ.Request_PetTreasure(10, isDiamond);
                }
                else
                {
                    UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_GOLD"), MsgBoxCallback);
                }
            }
            else
            {
                // Uses the same discounted crystal cost that DoItemPos displays for buy-ten.
                int cost = PLAYER.CrystalCostTen;
                System.DateTime nowTime = Singleton<RefreshTimer>.inst.GetSyncTime();
                System.DateTime closeTime = GetDiscountCloseTime();
                if(nowTime < closeTime)
                {
                    cost = (int)(DataProperty.DataListManager.inst.GetData("ConstConfig", 1).GetFloat("PetTreasureDiscount") * cost);
                }
                if (PLAYER.Currrencise[CurrenciesType.Diamond] > cost)
                {
                    UI.Wait();
                    NET.GAME_REQ.Request_PetTreasure(10, isDiamond);
                }
                else
                {
                    UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", null, SOUND_PATH.BuyFaild);
                }
            }
        }
        else
        {
            if (!isDiamond)
            {
                if (PLAYER.Currrencise[CurrenciesType.GOLD] >= PLAYER.FruitCostOne)
                {
                    UI.Wait();
                    NET.GAME_REQ.Request_PetTreasure(1, isDiamond);
                }
                else
                {
                    UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_GOLD"), MsgBoxCallback);
                }
            }
            else
            {
                if (PLAYER.Currrencise[CurrenciesType.Diamond] >= PLAYER.CrystalCostOne)
                {
                    UI.Wait();
                    NET.GAME_REQ.Request_PetTreasure(1, isDiamond);
                }
                else
                {
                    UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Moves past the item just finished and lets DoItemPos continue.
    /// </summary>
    void Continue()
    {
        curIdx++;
        isPause = false;
    }
}
