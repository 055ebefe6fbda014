/*
 * Runs a lucky-draw wheel panel with a Normal and an Advanced mode. Each mode has its own reward
 * list, cost text and remaining-spin count, all read from LuckDraw.Inst. The arrow is a state
 * machine driven by ChangeArrowState and OnUpdate. Start spins it fast through SpinWheel.RunFast,
 * and a delayed reward request is scheduled. StopRouting supplies the winning area and moves to
 * MoveToOpposite, which turns into SlowDown on the next frame; SlowDown decelerates onto that
 * area, highlights it and returns to Stop. Init must run before OnUpdate does anything, and in
 * auto mode a new spin starts after each stop while spins remain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_LuckyDraw : IPanel
{
	public enum State
	{
		Normal = 1,
		Advanced,
	}
	public enum ArrowState
	{
		Stop,
		Start,
		MoveToOpposite,    //转到对立面
		SlowDown,
	}
	/// <summary>
	/// Current phase of the arrow; OnSwitchClick and OnCloseClick are refused unless this is Stop.
	/// </summary>
	ArrowState mArrowState;
	State mState = State.Normal;
	Dictionary<string, UILabel> mLabels;
	Dictionary<string, UISprite> mSprites;

	LuckDraw mManager;
	UITable mTable;
	Transform mRewardsParent;
	Transform mArrow;
	UISprite mArrowMask;

	Dictionary<int, ListItem_LuckyDrawReward> mRechargeMsg = new Dictionary<int, ListItem_LuckyDrawReward>();

	/// <summary>
	/// Auto mode, toggled by the Start button. While it is set, OnUpdate restarts the wheel
	/// AutoDetal seconds after mStopTime for as long as the current mode still has spins left.
	/// </summary>
	bool mAuto;
	System.DateTime mStartTime;
	System.DateTime mStopTime;

	float mSlowDownPassAngle;
	/// <summary>
	/// Sync time at which SlowDown began; RunSlowDown and the stop check measure elapsed time from
	/// it.
	/// </summary>
	System.DateTime mSlowDownPassTime;
	/// <summary>
	/// Arrow angle captured when SlowDown begins; both the slow-down start point and the final stop
	/// angle are measured from it.
	/// </summary>
	float mLastAngle;
	float mSlowDownSpeed;

	float [] mStopRange = new float[2];
	float [] mOppositeRange = new float[2];

	/// <summary>
	/// Set by Init and cleared by OnCloseClick; while it is false, OnUpdate returns at once.
	/// </summary>
	bool mInit;
	/// <summary>
	/// Winning area index passed to StopRouting, used by SlowDown to aim the arrow and to pick the
	/// highlighted item.
	/// </summary>
	int mStopTarget;
	float mStopAngle;
	bool mBeginSlow;

	SpinWheel mWheel;

	public State StateInfo { get { return mState; } }

	protected override void OnAwake ()
	{
		UI.AddPanel<Panel_LuckyDraw>(this);

		mLabels = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform);
		UIEventListener.Get(mSprites["Recharge"].gameObject).onClick = OnRechargeNow;
		UIEventListener.Get(mSprites["Start"].gameObject).onClick = OnStartClick;
		UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
		UIEventListener.Get(mSprites["Switch"].gameObject).onClick = OnSwitchClick;


		mRewardsParent = transform.Find("Sprite/Rewards");
		mArrow = transform.Find("Sprite/Arrow");
		mTable = transform.Find("Reward/ScrollView/Grid").GetComponent<UITable>();
		mManager = LuckDraw.Inst;
		mWheel = mArrow.GetComponent<SpinWheel>();
		mWheel.animationCurves = new List<AnimationCurve> { new AnimationCurve(), new AnimationCurve() };   // its fast and slow-down curves, as the prefab held them
	}

	/// <summary>
	/// Per frame, this first checks whether an auto spin is due, then advances whichever arrow
	/// phase is active.
	/// </summary>
	protected override void OnUpdate ()
	{
		if( !mInit )
		{
			return;
		}

		float cur = GetCurAngle();

		if( mAuto && mArrowState == ArrowState.Stop )
		{
			// Only restarts while the current mode has spins left; otherwise auto mode is switched
			// off and the button text is refreshed.
			if((mState == State.Normal && mManager.NormalRestTime > 0) ||
				(mState == State.Advanced && mManager.AdvancedRestTime > 0))
			{
				System.TimeSpan delta = RefreshTimer.inst.GetSyncTime() - mStopTime;

				if( delta.TotalSeconds >= mManager.AutoDetal )
				{
					mStartTime = RefreshTimer.inst.GetSyncTime();
					ChangeArrowState( ArrowState.Start );
					mStopTime = RefreshTimer.inst.GetSyncTime();
				}
			}
			else
			{
				mAuto = false;
				UpdateBtn();
			}
		}

		if( mArrowState == ArrowState.Start )
		{
			System.TimeSpan delta = RefreshTimer.inst.GetSyncTime() - mStartTime;
			// Fast phase: the elapsed seconds since mStartTime are passed with StartDuring and
			// StartTotalAngle so the wheel positions itself from time, not from per-frame
			// increments.
			mWheel.RunFast((float)delta.TotalSeconds, mManager.StartDuring, mManager.StartTotalAngle);
		}
		else if( mArrowState == ArrowState.MoveToOpposite )
		{
			ChangeArrowState( ArrowState.SlowDown );
		}
		else if( mArrowState == ArrowState.SlowDown )
		{
			// The cast truncates, and C# % keeps the sign, so a negative mLastAngle gives a
			// negative value, e.g. -100.7 becomes -100.
			int counted = (int)mLastAngle % 360;
			float newTarget = GetTargetAngle( mStopTarget );
			float delta = newTarget - counted;
			if( delta < 0 )
			{
				delta = 360 - delta;
			}

			// The arrow turns StopDuringAngle extra degrees plus the gap to the target. Example:
			// counted 100 and area 0 (target 202.5) give a delta of 102.5, so the total is
			// StopDuringAngle + 102.5.
			float totalDeltaAngle = mManager.StopDuringAngle + delta;

			System.TimeSpan delta1 = RefreshTimer.inst.GetSyncTime() - mSlowDownPassTime;
			mWheel.RunSlowDown( (float)delta1.TotalSeconds, mManager.StopDuring, mLastAngle, totalDeltaAngle );

			// When StopDuring seconds have elapsed, the wheel is snapped exactly to the end angle,
			// the target is highlighted, and Stop records mStopTime for auto mode.
			if( delta1.TotalSeconds >= mManager.StopDuring )
			{
				mWheel.Stop( mLastAngle + totalDeltaAngle );

				SelectTarget( mStopTarget );
				ChangeArrowState(ArrowState.Stop);
			}
		}
	}

	
	float GetPassAngle( float before, float after )
	{
		if( after < before )
		{
			return after - before;
		}
		else if(after > before)
		{
			// 360 --> 0
			float d1 = 360 - after;
			float d2 = before;
			return d1 + d2;
		}

		return 0;
	}

	/// <summary>
	/// Masks every reward child according to whether its Area equals target; callers pass -1 to
	/// clear the selection. The highlight sound plays, and isReturn is set, only in Advanced mode.
	/// </summary>
	void SelectTarget(int target)
	{
		for( int i = 0 ; i < mRewardsParent.childCount ; ++i )
		{
			ListItem_DrawRewardItem item = mRewardsParent.GetChild(i).GetComponent<ListItem_DrawRewardItem>();
			bool isReturn = false;
			if( mState == State.Advanced )
			{
				isReturn = true;
			}
			if( item.Area == target )
			{
				if(isReturn)
				{
					// 音效播放
					SOUND.PlaySound("Sound/system/jjc_huanhu");
				}
				item.EnableMask(true,isReturn);
			}
			else
			{
				item.EnableMask(false,isReturn);
			}
		}
	}

	/// <summary>
	/// Waits until the arrow stops, or at most 10 seconds of sync time, before showing the
	/// obtained-reward message so it does not appear mid-spin.
	/// </summary>
	public IEnumerator ShowRewardDelay( string str )
	{
		System.DateTime start = RefreshTimer.inst.GetSyncTime();
		while(mArrowState != ArrowState.Stop &&
		      (RefreshTimer.inst.GetSyncTime() - start).TotalSeconds < 10 )
		{
			yield return null;
		}

		UI.FloatingBox( string.Format(TEXT.MESSAGE("LuckyObtain"), str),
		               100, default(Color), 400, "UI", "Sound/system/reward_get" );
	}

	/// <summary>
	/// Refreshes the button, cost and progress texts, the arrow and centre sprites, and the reward
	/// items for the current mode.
	/// </summary>
	public void UpdateInfo()
	{
		UpdateBtn();
		if(mState == State.Normal)
		{
			mLabels["Dec"].text = string.Format(TEXT.LABEL("DrawDec"), mManager.NormalAddCost);
			mLabels["Diff"].text = string.Format(TEXT.LABEL("DrawDiffToNext"), mManager.NormalDiffToNext);
			mSprites["Arrow"].spriteName = "draw_arrow";
			mSprites["SwitchBtn"].spriteName = "circle_center";

			UpdateRewards(mManager.NormalList);
		}
		else if(mState == State.Advanced)
		{
			mLabels["Dec"].text = string.Format(TEXT.LABEL("DrawDec"), mManager.AdvancedAddCost);
			mLabels["Diff"].text = string.Format(TEXT.LABEL("DrawDiffToNext"), mManager.AdvancedDiffToNext);
			mSprites["Arrow"].spriteName = "draw_arrow1";
			mSprites["SwitchBtn"].spriteName = "circle_center1";

			UpdateRewards(mManager.AdvancedList);
		}

		// Pushes the next auto spin back by a full AutoDetal from this refresh.
		if( mArrowState == ArrowState.Stop && mAuto )
		{
			mStopTime = RefreshTimer.inst.GetSyncTime();
		}
	}

	/// <summary>
	/// Resets the panel into the given mode: auto off, arrow stopped and at zero rotation, texts
	/// refreshed, selection cleared. It also sets mInit, so OnUpdate only starts working after this
	/// call.
	/// </summary>
	public void Init( State state = State.Normal)
	{
		mState = state;
		mAuto = false;
		mArrowState = ArrowState.Stop;
		mArrow.localEulerAngles = Vector3.zero;

		UpdateInfo();
		UpdateTime();

		mInit = true;

		SelectTarget(-1);
	}

	void UpdateTime()
	{
		string s = mManager.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
		string e = mManager.EndTime.ToString("yyyy-MM-dd HH:mm:ss");

		mLabels["Time"].text = string.Format( TEXT.LABEL("DrawActivityTime"), s, e );
	}
	
	/// <summary>
	/// Button text shows the remaining spins for the current mode; count stays -1 if mState matches
	/// neither mode.
	/// </summary>
	void UpdateBtn()
	{
		int count = -1;
		if(mState == State.Normal)
		{
			count = mManager.NormalRestTime;
		}
		else if(mState == State.Advanced)
		{
			count = mManager.AdvancedRestTime;
		}

		if( mAuto )
		{
			mLabels["Start"].text = TEXT.LABEL("DrawStopAuto") + count + "次)";
		}
		else
		{
			mLabels["Start"].text = TEXT.LABEL("DrawStartAuto") + count + "次)";
		}
	}


	/// <summary>
	/// Fills the reward children by index, so list needs at least as many entries as mRewardsParent
	/// has children.
	/// </summary>
	void UpdateRewards(List<LuckyDrawRewardInfo> list )
	{
		for(int i = 0 ; i < mRewardsParent.childCount ; ++i)
		{
			ListItem_DrawRewardItem item = mRewardsParent.GetChild(i).GetComponent<ListItem_DrawRewardItem>();
			item.UpdateInfo(list[i]);
		}
	}

	/// <summary>
	/// Switching modes is refused mid-spin; otherwise Init re-runs for the other mode, which also
	/// turns auto off.
	/// </summary>
	void OnSwitchClick(GameObject go)
	{
		if (mArrowState != ArrowState.Stop)
		{
			UI.FloatingBox (TEXT.MESSAGE ("LuckyProcessing"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			return;
		}
		if ( mState == State.Advanced)
		{
			Init(State.Normal);
		}
		else if ( mState == State.Normal )
		{
			Init(State.Advanced);
		}
	}

	/// <summary>
	/// Toggles auto mode; a spin starts immediately only when the arrow is stopped, auto was just
	/// turned on and spins remain.
	/// </summary>
	void OnStartClick( GameObject go)
	{
		mAuto = !mAuto;
		UpdateBtn ();

		if( mArrowState == ArrowState.Stop && mAuto )
		{
			bool enable = true;
			if(mState == State.Normal && mManager.NormalRestTime <= 0)
			{
				enable = false;
			}
			else if(mState == State.Advanced && mManager.AdvancedRestTime <= 0)
			{
				enable = false;
			}

			if( !enable )
			{
				UI.FloatingBox(TEXT.MESSAGE("LuckyRewardNotEnough"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
				return;
			}

			ChangeArrowState(ArrowState.Start);
		}
	}

	/// <summary>
	/// Rotates the arrow clockwise on screen at speed degrees per second, scaled by the frame time.
	/// </summary>
	void ArrowRouting( float speed )
	{	
		mArrow.Rotate( new Vector3(0, 0, -1) * speed * Time.deltaTime );
	}

	void OnCloseClick( GameObject go)
	{
		if (mArrowState != ArrowState.Stop)
		{
			UI.FloatingBox (TEXT.MESSAGE ("LuckyProcessing"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			return;
		}
		mInit = false;
		SetVisible(false, false);
	}

	void OnRechargeNow(GameObject go)
	{
		Panel_VIP panel = UI.GetPanel<Panel_VIP>();
		panel.Init(Panel_VIP.State.Normal);
		panel.SetVisible(true);
	}

	/// <summary>
	/// Entry point that supplies the winning area and ends the fast phase; the next OnUpdate
	/// switches to SlowDown.
	/// </summary>
	public void StopRouting(int target)
	{
		mStopTarget = target;
		GetTargetAngle(mStopTarget, out mStopRange[0], out mStopRange[1], 10f);
		GetOppositePos(target);
		ChangeArrowState(ArrowState.MoveToOpposite);
	}

	/// <summary>
	/// Areas 0–7 are paired with the one four steps away, i.e. 180° across, e.g. 6 maps to 2.
	/// </summary>
	void GetOppositePos(int target)
	{
		int opp = -1;
		if(target < 4)
		{
			opp = target + 4;
		}
		else
		{
			opp = target - 4;
		}

		GetTargetAngle(opp, out mOppositeRange[0], out mOppositeRange[1], 10f);
	}


	// 得到基于UI纵轴圆周角度
	float GetCurAngle()
	{
		float ret = mArrow.localEulerAngles.z;
		if( ret > 180 )
		{
			ret -= 360;
		}
		return ret;
	}

	/// <summary>
	/// Each area covers 45° counted down from 180, then the range is narrowed by delta at both
	/// ends. Area 2: 90..45 becomes 80..55.
	/// </summary>
	void GetTargetAngle(int area, out float begin, out float end, float delta = 10)
	{
		float cenPos = 180;
		begin = cenPos - area * 45;
		end = cenPos - (area + 1) * 45;

		if( end > begin )
		{
			begin += delta;
			end -= delta;
		}
		else
		{
			begin -= delta;
			end += delta;
		}
	}

	/// <summary>
	/// Returns the centre of the area's 45° sector, shifted half a turn. Area 0 gives 202.5 and
	/// area 5 gives 67.5.
	/// </summary>
	float GetTargetAngle( int area )
	{
		float ang = 0;
		// 因为在UI中角度为阴面相对于阳面(建立在UI中绕Z轴方向使角度为正),所以这里为了抵消这个影响,对取值方式有所调整
		if( area >= 4 )
		{
			ang = ( area - 4 ) * 45 + 22.5f;
		}
		else
		{
			ang = ( area + 4 ) * 45 + 22.5f;
		}

		return ang;
	}

	/// <summary>
	/// Asks mManager to request the spin's reward after delay seconds, passing the mode as its int
	/// value.
	/// </summary>
	IEnumerator SendRequestDelay( float delay )
	{
		yield return new WaitForSeconds(delay);
		mManager.RequestStartReward((int)mState, false);
	}

	IEnumerator SlowDownDelay( float delay )
	{
		yield return new WaitForSeconds(delay);
		ChangeArrowState(ArrowState.SlowDown);
	}

	/// <summary>
	/// Besides storing the state, this runs per-phase setup. Start clears the highlight, resets the
	/// start time and schedules the reward request one second before StartDuring ends. SlowDown
	/// captures the current angle and start time. Stop records mStopTime for auto mode.
	/// </summary>
	void ChangeArrowState( ArrowState state )
	{
		mArrowState = state;
		if( mArrowState == ArrowState.Start )
		{
			SelectTarget(-1);
			mStartTime = RefreshTimer.inst.GetSyncTime();
			mSlowDownPassAngle = 0;

			StartCoroutine( SendRequestDelay(mManager.StartDuring - 1) );
		}
		else if( mArrowState == ArrowState.MoveToOpposite)
		{
		}
		else if( mArrowState == ArrowState.SlowDown )
		{
			mSlowDownPassAngle = 0;
			mSlowDownPassTime = RefreshTimer.inst.GetSyncTime();
			mLastAngle = -mArrow.transform.eulerAngles.z;
			mSlowDownSpeed = mManager.StartSpeed;
		}
		else if(mArrowState == ArrowState.Stop)
		{
			mStopTime = RefreshTimer.inst.GetSyncTime();
		}
	}

	/// <summary>
	/// Like ShowRewardDelay, this postpones updating the reward list until the arrow stops or 10
	/// seconds pass.
	/// </summary>
	public IEnumerator DelayUpdateRewardList( int type )
	{
		System.DateTime start = RefreshTimer.inst.GetSyncTime();
		while(mArrowState != ArrowState.Stop &&
		      (RefreshTimer.inst.GetSyncTime() - start).TotalSeconds < 10 )
		{
			yield return null;
		}

		mManager.OnUpdateRewardList(type);
	}

	public void SetSwitchEvent(bool enable)
	{
		mSprites["Switch"].transform.FindChild("event").GetComponent<UISprite>().enabled = enable;
	}

	/// <summary>
	/// Shows messages with Show set, in reverse of the dictionary's enumeration order. Existing
	/// rows are reused, new ones created when there are more, and leftovers hidden.
	/// </summary>
	public void OnRefreshMsg(Dictionary<int, LuckDrawMsg> src)
	{
		int i = 0;
		int max = mTable.transform.childCount;
		List<LuckDrawMsg> list = new List<LuckDrawMsg>();

		foreach(LuckDrawMsg msg in src.Values)
		{
			list.Add(msg);
		}
		for(int k = list.Count - 1; k >= 0; --k)
		{
			LuckDrawMsg msg = list[k];
			if (!msg.Show)
			{
				continue;
			}
			ListItem_LuckyDrawReward item = null;
			if(i < max)
			{
				item = mTable.transform.GetChild(i).GetComponent<ListItem_LuckyDrawReward>();
			}
			else
			{
				item = UI.CreateListItem<ListItem_LuckyDrawReward>(mTable.transform, Vector3.zero);
			}
			item.gameObject.SetActive(true);
			item.UpdateInfo(msg);

			++i;
		}
		// max was read before any rows were created, so only the original surplus rows are hidden.
		// For example, 3 rows and 1 message hide rows 1 and 2, while 3 rows and 5 messages hide
		// none.
		for(; i < max; ++i)
		{
			mTable.transform.GetChild(i).gameObject.SetActive(false);
		}

		mTable.Reposition();
	}
}
