/*
 * Drives a prize-wheel panel with a normal and an advanced diamond tier. The buttons check the
 * player's diamonds and start the arrow spinning, and a coroutine sends the draw request shortly
 * before the fast spin's duration ends. StopRouting supplies the area to land on, after which
 * OnUpdate moves the arrow from Start through MoveToOpposite to SlowDown, eases it onto that
 * area's sector and highlights the matching reward when it reaches Stop. A ten-draw run repeats
 * this cycle ten times, restarting itself after a pause, and the buttons refuse input while a spin
 * or run is in progress. Init must be called before OnUpdate does any work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Panel_DiamondLuckyDraw : IPanel
{
    /// <summary>
    /// The integer values matter: SendRequestDelay sends them as the draw type, and OnSwitchClick
    /// sends the other tier's value.
    /// </summary>
    public enum State
    {
        Normal = 3,
        Advanced,
    }

    /// <summary>
    /// MoveToOpposite lasts a single update, because OnUpdate turns it into SlowDown on the next
    /// frame.
    /// </summary>
    public enum ArrowState
    {
        Stop,
        Start,
        MoveToOpposite,
        SlowDown,
    }

    State mState = State.Normal;
    public State StateInfo
    {
        get { return mState; }
    }

    ArrowState mArrowState;

    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    Dictionary<int, ListItem_LuckyDrawReward> mRechargeMsg = new Dictionary<int, ListItem_LuckyDrawReward>();
    LuckDraw mManager;

    UITable mTable;
    Transform mRewardsParent;
    Transform mArrow;
    UISprite mArrowMask;

    DateTime mStartTime;
    /// <summary>
    /// Synced time of the last stop; between spins of a ten-draw run, the next spin waits
    /// AutoTenDetal seconds from it.
    /// </summary>
    DateTime mStopTime;
    float mSlowDownPassAngle = 0f;
    DateTime mSlowDownPassTime;
    /// <summary>
    /// Negated z rotation captured when SlowDown begins; it is both the slowdown's start angle and
    /// the base of the final stop angle.
    /// </summary>
    float mLastAngle;
    float mSlowDownSpeed;
    /// <summary>
    /// False until Init and again after closing; OnUpdate returns at once while it is false.
    /// </summary>
    bool mInit = false;

    /// <summary>
    /// Area handed to StopRouting, compared against each reward item's Area once the arrow stops.
    /// </summary>
    int mStopTarget;
    float mStopAngle;
    bool mBeginSlow = false;

    SpinWheel mWheel;

    /// <summary>
    /// Spins left in a ten-draw run. It is set to 10 on click and lowered by each StopRouting, so
    /// the run ends after ten stops; while it is above zero, CheckOperation reports busy.
    /// </summary>
    int mRestTenTime = 0;

    /// <summary>
    /// Labels and sprites are looked up by name, so the prefab needs sprites named Ten, Single,
    /// Close and Switch, or the dictionary indexer throws.
    /// </summary>
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_DiamondLuckyDraw>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        UIEventListener.Get(mSprites["Ten"].gameObject).onClick = OnStartTenClick;
        UIEventListener.Get(mSprites["Single"].gameObject).onClick = OnStartClick;
 
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["Switch"].gameObject).onClick = OnSwitchClick;
        mRewardsParent = transform.Find("Sprite/Rewards");
        mArrow = transform.Find("Sprite/Arrow");
        
        mTable = transform.Find("Reward/ScrollView/Grid").GetComponent<UITable>();
        mManager = LuckDraw.Inst;
        mWheel = mArrow.GetComponent<SpinWheel>();
        mWheel.animationCurves = new List<AnimationCurve> { new AnimationCurve(), new AnimationCurve() };   // its fast and slow-down curves, as the prefab held them
    }

    protected override void OnOpen()
    {
        UI.GetPanel<Panel_Resources>().SetVisible(true);
    }

    protected override void OnUpdate()
    {
        if (!mInit)
            return;

        // Pause between spins of a ten-draw run. Once AutoTenDetal seconds have passed since the
        // last stop, the next spin starts with isTen set; until then the buttons refresh every
        // frame.
        if (mArrowState == ArrowState.Stop && mRestTenTime > 0)
        {
            TimeSpan spanCurTime = Singleton<RefreshTimer>.inst.GetSyncTime() - mStopTime;
            if (spanCurTime.TotalSeconds >= mManager.AutoTenDetal)
            {
                mStartTime = Singleton<RefreshTimer>.inst.GetSyncTime();
                ChangeArrowState(ArrowState.Start, true);
                mStopTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            }
            else
            {
                UpdateBtn();
            }
        }
        if (mArrowState == ArrowState.Start)
        {
            TimeSpan spanCurTime = Singleton<RefreshTimer>.inst.GetSyncTime() - mStartTime;
            // Elapsed time is fed to the wheel every frame, even past StartDuring, until
            // StopRouting moves the state on.
            mWheel.RunFast((float)spanCurTime.TotalSeconds, mManager.StartDuring, mManager.StartTotalAngle);

        }
        else if (mArrowState == ArrowState.MoveToOpposite)
        {
            ChangeArrowState(ArrowState.SlowDown);
        }
        else if (mArrowState == ArrowState.SlowDown)
        {
            // The captured angle is truncated to whole degrees, and C#'s % keeps the sign. For
            // example, mLastAngle of -100.7 gives curAngle -100, and for area 0 (target 202.5)
            // offAngle is then 302.5.
            int curAngle = (int)mLastAngle;
            curAngle %= 360;
            float targetAngle = GetTargetAngle(mStopTarget);
            float offAngle = targetAngle - curAngle;
            if (offAngle < 0)
                offAngle = 360 - offAngle;
            // The total turn adds StopDuringAngle of extra travel on top of the offset to the
            // target sector.
            float allAngle = mManager.StopDuringAngle + offAngle;

            TimeSpan spanCurTime = Singleton<RefreshTimer>.inst.GetSyncTime() - mSlowDownPassTime;
            mWheel.RunSlowDown((float)spanCurTime.TotalSeconds, mManager.StopDuring, mLastAngle, allAngle);
            // After StopDuring seconds the wheel is set exactly to the end angle, the landed item
            // is highlighted and entering Stop refreshes the buttons.
            if (spanCurTime.TotalSeconds >= mManager.StopDuring)
            {
                mWheel.Stop(mLastAngle + allAngle);
                SelectTarget(mStopTarget);
                ChangeArrowState(ArrowState.Stop);
            }
        }
    }

    /// <summary>
    /// Masks the item whose Area equals target and unmasks the rest. Passing -1, as Init and Start
    /// do, clears every highlight unless some item's Area is -1. The second mask flag and the cheer
    /// sound apply only in the Advanced tier.
    /// </summary>
    void SelectTarget(int target)
    {
        for (int i = 0; i < mRewardsParent.childCount; i++)
        {
            ListItem_DrawRewardItem item = mRewardsParent.GetChild(i).GetComponent<ListItem_DrawRewardItem>();
            bool bShow = false;
            if (mState == State.Advanced)
                bShow = true;
            if (item.Area == target)
            {
                if (bShow)
                    SOUND.PlaySound("Sound/system/jjc_huanhu");
                item.EnableMask(true, bShow);
            }
            else
                item.EnableMask(false, bShow);
        }
    }

    /// <summary>
    /// Sets the arrow and switch art for the current tier and loads that tier's reward list onto
    /// the wheel.
    /// </summary>
    public void UpdateInfo()
    {
        UpdateBtn();
        if (mState == State.Normal)
        {
            mSprites["Arrow"].spriteName = "draw_arrow";
            mSprites["SwitchBtn"].spriteName = "circle_center";
            UpdateRewards(mManager.DiamondNormalList);
        }
        else if (mState == State.Advanced)
        {
            mSprites["Arrow"].spriteName = "draw_arrow1";
            mSprites["SwitchBtn"].spriteName = "circle_center1";
            UpdateRewards(mManager.DiamondAdvancedList);
        }
    }

    /// <summary>
    /// Starts a fresh session: the chosen tier, no ten-draw run, and a stopped arrow at zero
    /// rotation. It refreshes labels and rewards before enabling OnUpdate.
    /// </summary>
    public void Init(State state = State.Normal)
    {
        mState = state;
        mRestTenTime = 0;
        mArrowState = ArrowState.Stop;
        mArrow.localEulerAngles = Vector3.zero;
        UpdateInfo();
        UpdateTime();
        mInit = true;
        SelectTarget(-1);
    }

    void UpdateTime()
    {
        string startTime = mManager.DiamondStartTime.ToString("yyyy-MM-dd HH:mm:ss");
        string endTime = mManager.DiamondEndTime.ToString("yyyy-MM-dd HH:mm:ss");
        mLabels["Time"].text = string.Format(TEXT.LABEL("DrawActivityTime"), startTime, endTime);
    }

    /// <summary>
    /// A DiamondNorSingleTime of 1 shows the green free button. Otherwise the price comes from
    /// DiamondNormalSingle keyed by that count, falling back to DiamondNormalCost when the count
    /// has no entry.
    /// </summary>
    void UpdateSingelBtn()
    {
        GameObject free = mSprites["Single"].transform.FindChild("Free").gameObject;
        GameObject pay = mSprites["Single"].transform.FindChild("Pay").gameObject;
        if (mManager.DiamondNorSingleTime == 1)
        {
            mSprites["Single"].spriteName = "tip_btn_green";
            free.SetActive(true);
            pay.SetActive(false);
        }
        else
        {
            mSprites["Single"].spriteName = "btn_new_red";
            free.SetActive(false);
            pay.SetActive(true);
            if (mManager.DiamondNormalSingle.ContainsKey(mManager.DiamondNorSingleTime))
                mLabels["Single"].text = mManager.DiamondNormalSingle[mManager.DiamondNorSingleTime].ToString();
            else
                mLabels["Single"].text = mManager.DiamondNormalCost.ToString();
        }
        mLabels["Ten"].text = mManager.DiamondTenNormalCost.ToString();
    }

    void UpdateAdvancedSingleBtn()
    {
        GameObject free = mSprites["Single"].transform.FindChild("Free").gameObject;
        GameObject pay = mSprites["Single"].transform.FindChild("Pay").gameObject;
        {
            mSprites["Single"].spriteName = "btn_new_red";
            free.SetActive(false);
            pay.SetActive(true);
            mLabels["Single"].text = mManager.DiamondAdvancedCost.ToString();
        }

        mLabels["Ten"].text = mManager.DiamondTenAdvancedCost.ToString();
    }

    /// <summary>
    /// The switch button's event marker lights in Normal when the player's diamonds strictly exceed
    /// DiamondAdvancedCost, and in Advanced when DiamondNorSingleTime is 1.
    /// </summary>
    void UpdateBtn()
    {
        if (mState == State.Normal)
        {
            mLabels["Dec"].text = TEXT.LABEL("DiamondNormalLucky");
            if (PLAYER.Currrencise[CurrenciesType.Diamond] > mManager.DiamondAdvancedCost)
                SetSwitchEvent(true);
            else
                SetSwitchEvent(false);

            UpdateSingelBtn();
        }
        else if (mState == State.Advanced)
        {
            mLabels["Dec"].text = TEXT.LABEL("DiamondAdvLucky");
            if (mManager.DiamondNorSingleTime == 1)
                SetSwitchEvent(true);
            else
                SetSwitchEvent(false);
            UpdateAdvancedSingleBtn();
        }
    }

    /// <summary>
    /// Children and list entries are paired by index, so the list needs at least as many entries as
    /// there are reward children, or the indexer throws.
    /// </summary>
    private void UpdateRewards(List<LuckyDrawRewardInfo> list)
    {
        for (int i = 0; i < mRewardsParent.childCount; i++)
        {
            ListItem_DrawRewardItem item = mRewardsParent.GetChild(i).GetComponent<ListItem_DrawRewardItem>();
            item.UpdateInfo(list[i]);
        }
    }

    /// <summary>
    /// Requests the other tier's list. From Advanced (4) it sends 3, Normal's value, and from
    /// Normal it sends 4; the panel's own state is not changed here.
    /// </summary>
    void OnSwitchClick(GameObject go)
    {
        if (CheckOperation())
        {
            UI.FloatingBox(TEXT.MESSAGE("LuckyProcessing"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;

        }
        if (mState == State.Advanced)
        {
            mManager.RequestRewardsList(3);
        }
        else if (mState == State.Normal)
        {
            mManager.RequestRewardsList(4);
        }
    }

    void OnStartTenClick(GameObject go)
    {
        if (CheckOperation())
        {
            UI.FloatingBox(TEXT.MESSAGE("LuckyProcessing"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        int cost = 0;
        if (mState == State.Normal)
        {
            cost = mManager.DiamondTenNormalCost;
        }
        else if (mState == State.Advanced)
        {
            cost = mManager.DiamondTenAdvancedCost;
        }

        // The whole ten-draw price is checked once, before the run starts.
        if (PLAYER.Currrencise[CurrenciesType.Diamond] < cost)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            return;
        }
        // This one click leads to ten spins, and the counter also keeps CheckOperation busy until
        // the run ends.
        mRestTenTime = 10;
        ChangeArrowState(ArrowState.Start, true);
    }

    void OnStartClick(GameObject go)
    {
        if (CheckOperation())
        {
            UI.FloatingBox(TEXT.MESSAGE("LuckyProcessing"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        int cost = 0;
        // Normal uses the same per-count lookup as UpdateSingelBtn. Advanced uses
        // DiamondAdvancedSingle keyed by DiamondAdvSingleTime, with DiamondAdvancedCost as the
        // fallback.
        if (mState == State.Normal)
        {
            if (mManager.DiamondNormalSingle.ContainsKey(mManager.DiamondNorSingleTime))
                cost = mManager.DiamondNormalSingle[mManager.DiamondNorSingleTime];
            else
                cost = mManager.DiamondNormalCost;
        }
        else if (mState == State.Advanced)
        {
            if (mManager.DiamondAdvancedSingle.ContainsKey(mManager.DiamondAdvSingleTime))
                cost = mManager.DiamondAdvancedSingle[mManager.DiamondAdvSingleTime];
            else
                cost = mManager.DiamondAdvancedCost;
        }

        if (PLAYER.Currrencise[CurrenciesType.Diamond] < cost)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            return;
        }

        ChangeArrowState(ArrowState.Start);
    }

    void ArrowRouting(float speed)
    {
        mArrow.Rotate(new Vector3(0, 0, -1) * speed * Time.deltaTime);
    }

    void OnCloseClick(GameObject go)
    {
        if (CheckOperation())
        {
            UI.FloatingBox(TEXT.MESSAGE("LuckyProcessing"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        // Clearing mInit halts OnUpdate until the next Init, and the resource bar shown in OnOpen
        // is hidden along with the panel.
        mInit = false;
        SetVisible(false);
        UI.GetPanel<Panel_Resources>().SetVisible(false, false);
    }

    /// <summary>
    /// Reports busy while the arrow is moving or a ten-draw run still has spins left, which
    /// includes the pause between spins.
    /// </summary>
    bool CheckOperation()
    {
        return mArrowState != ArrowState.Stop || mRestTenTime > 0;
    }

    void OnRechargeNow(GameObject go)
    {
        Panel_VIP panel = UI.GetPanel<Panel_VIP>();
        panel.Init(Panel_VIP.State.Normal);
        panel.SetVisible(true);
    }

    /// <summary>
    /// Takes the area to land on, and each call uses up one spin of a ten-draw run. Only the state
    /// changes here; the next OnUpdate begins the slowdown.
    /// </summary>
    public void StopRouting(int target)
    {
        mStopTarget = target;
        if (mRestTenTime > 0)
            mRestTenTime--;
        ChangeArrowState(ArrowState.MoveToOpposite);
    }

    /// <summary>
    /// Maps the arrow's z rotation from 0..360 into -180..180; for example, 300 becomes -60.
    /// </summary>
    float GetCurAngle()
    {
        float curAngle = mArrow.localEulerAngles.z;
        if (curAngle > 180f)
            curAngle -= 360;
        return curAngle;
    }

    /// <summary>
    /// Centres of eight 45-degree sectors, shifted by four areas: area 4 gives 22.5, area 7 gives
    /// 157.5, area 0 gives 202.5 and area 3 gives 337.5.
    /// </summary>
    float GetTargetAngle(int area)
    {
        float targetAngle = 0;
        if (area >= 4)
        {
            targetAngle = (area - 4) * 45 + 22.5f;
        }
        else
            targetAngle = (area + 4) * 45 + 22.5f;
        return targetAngle;
    }

    /// <summary>
    /// Sends the draw request with the tier's integer value as the type.
    /// </summary>
    IEnumerator SendRequestDelay(float delay, bool isTen)
    {
        yield return new WaitForSeconds(delay);
        mManager.RequestStartReward((int)mState, isTen);
    }

    IEnumerator SlowDownDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        ChangeArrowState(ArrowState.SlowDown);
    }

    /// <summary>
    /// Runs each state's entry work; isTen matters only for Start, where it is passed on to the
    /// draw request.
    /// </summary>
    void ChangeArrowState(ArrowState state,bool isTen = false)
    {
        mArrowState = state;
        if (mArrowState == ArrowState.Start)
        {
            SelectTarget(-1);
            mStartTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            mSlowDownPassAngle = 0f;
            // The request goes out one second before StartDuring ends, while the fast spin is
            // still running.
            StartCoroutine(SendRequestDelay(mManager.StartDuring - 1f, isTen));
        }
        else if (mArrowState == ArrowState.MoveToOpposite)
        {
            return;

        }
        else if (mArrowState == ArrowState.SlowDown)
        {
            mSlowDownPassAngle = 0f;
            mSlowDownPassTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            // Unity keeps eulerAngles.z within 0..360, so mLastAngle starts within -360..0 and the
            // slowdown continues from the arrow's current pose.
            mLastAngle = -mArrow.transform.eulerAngles.z;
            mSlowDownSpeed = mManager.StartSpeed;
        }
        else if (mArrowState == ArrowState.Stop)
        {
            UpdateBtn();
            // Stamps the stop time so a ten-draw run can time its pause before the next spin.
            mStopTime = Singleton<RefreshTimer>.inst.GetSyncTime();
        }
    }

    /// <summary>
    /// Waits frame by frame until the arrow stops or ten seconds of synced time pass, whichever
    /// comes first, so the list changes only after the spin. The caller must run it as a coroutine.
    /// </summary>
    public IEnumerator DelayUpdateRewardList(int type)
    {
        DateTime time = Singleton<RefreshTimer>.inst.GetSyncTime();
        while (mArrowState != ArrowState.Stop && (Singleton<RefreshTimer>.inst.GetSyncTime() - time).TotalSeconds < 10)
        {
            yield return null;
        }
        mManager.OnUpdateRewardList(type);
    }

    /// <summary>
    /// Uses the same wait as DelayUpdateRewardList, then shows the obtained-reward message with str
    /// inserted.
    /// </summary>
    public IEnumerator ShowRewardDelay(string str)
    {
        DateTime time = Singleton<RefreshTimer>.inst.GetSyncTime();
        while (mArrowState != ArrowState.Stop && (Singleton<RefreshTimer>.inst.GetSyncTime() - time).TotalSeconds < 10)
        {
            yield return null;
        }
        UI.FloatingBox(string.Format(TEXT.MESSAGE("LuckyObtain"), str), 100, default(Color), 400, "UI", "Sound/system/reward_get");
    }

    public void SetSwitchEvent(bool enable)
    {
        mSprites["Switch"].transform.FindChild("event").GetComponent<UISprite>().enabled = enable;
    }

    /// <summary>
    /// Fills the table with messages in reverse of the dictionary's enumeration order. It reuses
    /// existing rows, creates new ones once they run out, hides any left over, and then re-lays the
    /// table.
    /// </summary>
    public void OnRefreshMsg(Dictionary<int, LuckDrawMsg> src)
    {
        int itemIdx = 0;
        int count = mTable.transform.childCount;

        var list = new List<LuckDrawMsg>();
        foreach (LuckDrawMsg msg in src.Values)
        {
            list.Add(msg);
        }
        for (int i = list.Count - 1; i >= 0; i--)
        {
            LuckDrawMsg msg = list[i];
            ListItem_LuckyDrawReward item = null;
            if (itemIdx < count)
                item = mTable.transform.GetChild(itemIdx).GetComponent<ListItem_LuckyDrawReward>();
            else
                item = UI.CreateListItem<ListItem_LuckyDrawReward>(mTable.transform, Vector3.zero);
            item.gameObject.SetActive(true);
            item.UpdateInfo(msg);
            itemIdx++;
        }
        for (; itemIdx < count; itemIdx++)
        {
            mTable.transform.GetChild(itemIdx).gameObject.SetActive(false);
        }
        mTable.Reposition();
    }

    /// <summary>
    /// Refreshes buttons, art, rewards and the activity time without resetting the arrow or a
    /// ten-draw run.
    /// </summary>
    public void UpdatePanel()
    {
        UpdateInfo();
        UpdateTime();
    }
}
