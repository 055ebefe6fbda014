/*
 * Drives the dungeon map screen: up to three scrolling map pages in a grid, a Normal/Elite mode
 * toggle, left and right page arrows and page indicator dots. OnStart wires the buttons, collects
 * the indicators and builds the grid with a single first page. Each refresh (from OnOpen, a mode
 * click or an arrow click) goes through OnInvalidate. OnInvalidate clamps mPageIndex, resizes the
 * page list to the mode's capped passed-map count and then centres the scroll view on that page.
 * When a drag settles, FinishEvent takes the index from the centred page and runs the same updates
 * without re-centring. mPageIndex and mMode are the state every update reads.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;
using Share;

public class Panel_DungeonMap : IPanel {
	public enum Mode{ Normal, Elite, Activity }
		
	Transform mStageRoot = null;
	/// <summary>
	/// Index of the shown page; clamped by UpdatePageBtn and used to index both mMap and
	/// PLAYER.DungeonMapInfo.
	/// </summary>
	int mPageIndex = 0;
	
	
	Dictionary<string, UILabel> mLabels;
	Dictionary<string, UISprite> mSprites;
	UISprite mPageLeft       = new UISprite();
	UISprite mPageRight      = new UISprite();
	UIScrollView mGridRoot;
	
	UIGrid mGrid;				//	滑动父节点
	UICenterOnChild mCenter;	//	滑动到中立
		
	/// <summary>
	/// Page items in creation order; entry i carries PageIndex i.
	/// </summary>
	List<ScrollViewItem_DungeonMap> mMap              = new List<ScrollViewItem_DungeonMap>();
	/// <summary>
	/// One entry per child of ModePanel/PageIndicate, looked up as Indicate1, Indicate2 and so on.
	/// </summary>
	List<Transform> mPageIndicate	= new List<Transform>();
	
	Transform indicateParent;
	
	Mode mMode;
	
	public int PageIndex
	{
		set{ mPageIndex = value; }
		get{ return mPageIndex; }
	}
	
	public Mode MapMode
	{
		get{ return mMode; }
		set{ mMode = value; }
	}
	
	
	
	
	protected override void OnAwake()
    {
		UI.AddPanel<Panel_DungeonMap>(this);
		mLabels  = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform);
		mStageRoot = transform;
		
	}
	
	protected override void OnStart()
	{
		// InitPageBtn hides both arrows and the indicator row until the first refresh decides how
		// many pages exist.
		InitPageBtn();
		InitCloseBtn();
		InitPageIndicate();
		InitGrid();
		InitModeBtn();
	}
	
	void InitGrid()
	{
		mGridRoot = mStageRoot.GetComponentInChildren<UIScrollView>();
		// The scroll view needs a child named GridRoot carrying a UIGrid, or this line throws.
		mGrid     = mGridRoot.GetComponent<Transform>().FindChild( "GridRoot" ).GetComponent<UIGrid>();
		
		InitCenter();
		InitDungeonMap();
	}
	
	
	void InitPageIndicate()
	{
		indicateParent = transform.FindChild( "ModePanel/PageIndicate" );
		
		for( int i = 0; i < indicateParent.childCount; i++ )
		{
			mPageIndicate.Add( indicateParent.FindChild( "Indicate" + ( i + 1 ) ) );
		}
	}
	
	void InitDungeonMap()
	{
		// 第一张表
		for(int i=0; i<1; i++)
		{
			// Creates one page of the base type at start, so mMap[0] exists before OnOpen's first
			// refresh.
			mMap.Add( UI.CreateScrollViewItem<ScrollViewItem_DungeonMap>(mGrid.GetComponent<Transform>(), Vector3.zero, null));
			mMap[i].PageIndex = i;
			mMap[i].UpdateTexture();
		}
	}
	
	void UpdateDungeonMap( int mode )
	{
		// The passed count is capped at 3 pages because only three page types exist. For example,
		// 4 or more passed maps give 3 pages.
		int passCnt = PLAYER.GetPassedMapCnt(mode);
		passCnt = (passCnt > 3) ? 3 : passCnt;
		
		if( passCnt > mMap.Count )		// 添加
		{
			// Pages are added from the current count upward, each of its own item type: index 0
			// the base type, 1 and 2 the two derived types; e.g. going from 1 to 3 passed maps
			// adds DungeonMap1 and then DungeonMap2.
			for( int i = mMap.Count; i < passCnt; i++ )
			{
				if ( i == 0 ){
					// 第一张表
					mMap.Add( UI.CreateScrollViewItem<ScrollViewItem_DungeonMap>(mGrid.GetComponent<Transform>(), Vector3.zero, null));
				}else if(i == 1){
					mMap.Add( UI.CreateScrollViewItem<ScrollViewItem_DungeonMap1>(mGrid.GetComponent<Transform>(), Vector3.zero, null));
				}else if(i == 2){
					mMap.Add( UI.CreateScrollViewItem<ScrollViewItem_DungeonMap2>(mGrid.GetComponent<Transform>(), Vector3.zero, null));
				}
				
				if( i < mMap.Count ){
					mMap[i].PageIndex = i;
					mMap[i].UpdateTexture();
					mMap[i].OnInvalidate();
					mGrid.Reposition();
				}				
			}
			if( mMap.Count >= 3 )
			{
				// With three pages, the positions the grid gave pages 1 and 2 are swapped after
				// layout.
				Vector3 temp = mMap[1].transform.localPosition;
				mMap[1].transform.localPosition = mMap[2].transform.localPosition;
				mMap[2].transform.localPosition = temp;
			}
			
		}
		else if( passCnt < mMap.Count )		// 删除
		{
			// Removes pages from the end down to passCnt, re-laying out after each removal; e.g. 3
			// pages and passCnt 1 remove index 2 and then index 1.
			for( int i = mMap.Count - 1; i >= passCnt; i-- )
			{
				ScrollViewItem_DungeonMap node = mMap[i];
				
				GameObject.Destroy( node.gameObject );
				mMap.Remove( node );

				mGrid.Reposition();
			}
		}
		
		foreach( ScrollViewItem_DungeonMap node in mMap )
		{
			// Every remaining page receives the current mode, whether or not the count changed.
			node.SetMode( mMode );
		}
		
		// The indicator row shows only with two or more pages.
		indicateParent.gameObject.SetActive( mMap.Count > 1 );
	}
	
	void ClearDungeonMap()
	{
		ScrollViewItem_DungeonMap[] nodes = mGrid.GetComponentsInChildren<ScrollViewItem_DungeonMap>();
		foreach( ScrollViewItem_DungeonMap node in nodes )
		{
			GameObject.Destroy( node.gameObject );
		}
	}
	
	void InitCenter()
	{
		mCenter = mGrid.GetComponent<UICenterOnChild>();
		// Replaces any existing onFinished callback on the centring component with FinishEvent.
		mCenter.onFinished = new SpringPanel.OnFinished( FinishEvent );
	}
	
	void FinishEvent()
	{
		// The centred page decides the index, so a swipe changes the page without OnPageClick.
		mPageIndex = mCenter.centeredObject.GetComponent<ScrollViewItem_DungeonMap>().PageIndex;
		
		UpdatePageBtn();
		UpdateTitle();
		UpdateModeBtn();
		UpdateIndicate();
		UpdateDungeonInfo();
	}
	
	void InitModeBtn()
	{
		SetModeStatus( "Normal", 1 );
		SetModeStatus( "Elite", 2 );
		UIEventListener.Get(mSprites["NormalUnSelect"].gameObject).onClick += OnModeClick;
		UIEventListener.Get(mSprites["EliteUnSelect"].gameObject).onClick += OnModeClick;
	}

	void OnModeClick(GameObject ob)
	{
		if( ob == mSprites["NormalUnSelect"].gameObject )
		{
			// Tapping the mode that is already active returns early and skips the refresh.
			if( mMode == Mode.Normal )
				return;
			
			mMode = Mode.Normal;
			PLAYER.IsNormalDungeonMode = true;
			
			SetModeStatus( "Normal", 1 );
			SetModeStatus( "Elite", 2 );
		}
		if( ob == mSprites["EliteUnSelect"].gameObject )
		{
			if( mMode == Mode.Elite )
				return;
			
			Actor act = PLAYER.CurrentActor;
			// Elite opens only when Verify passes with id 6; otherwise a floating message shows
			// the level from the Limit row with the same id, and the mode stays as it was.
			bool isOpen = Util.Verification.Verify( 6, act, null );
			if( isOpen )
			{
				mMode = Mode.Elite;
				PLAYER.IsNormalDungeonMode = false;
				
				SetModeStatus( "Elite", 1 );
				SetModeStatus( "Normal", 2 );
			}
			else
			{
				int lv = DataListManager.inst.GetData( "Limit", 6 ).GetInt( "level" );
				string message = string.Format( TEXT.MESSAGE( "FunctionOpenLevelLimit" ), lv);
				UI.FloatingBox( message, 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
			}
		}
		
		// Also reached when Elite is refused, so the current page is given the unchanged mode and
		// the screen refreshes.
		mMap[mPageIndex].SetMode( mMode );
		
		Invalidate();
	}
	
	void SetModeStatus(string name,int status)
	{
		// Both sprites are hidden first, so a status other than 1 or 2 leaves the pair invisible;
		// 1 shows Select and 2 shows UnSelect.
		mSprites[name + "Select"].alpha = 0;
		mSprites[name + "UnSelect"].alpha = 0;
		if( status == 1 )
			mSprites[name + "Select"].alpha = 1;
		else if( status == 2 )
			mSprites[name + "UnSelect"].alpha = 1;
	}
	
	void InitPageBtn()
	{
		mPageLeft = mSprites["TurnLeft"];
		mPageRight = mSprites["TurnRight"];
		UIEventListener.Get(mPageLeft.gameObject).onClick += OnPageClick;
		UIEventListener.Get(mPageRight.gameObject).onClick += OnPageClick;
		
		mPageLeft.gameObject.SetActive(false);
		mPageRight.gameObject.SetActive(false);
		
		Transform indicateParent = transform.FindChild( "ModePanel/PageIndicate" );
		indicateParent.gameObject.SetActive( false );
	}
	
	void InitCloseBtn()
	{
		UIEventListener.Get(mSprites["Close"].gameObject).onClick += OnCloseClick;
	}
	
	void OnPageClick( GameObject go )
	{
		// Any clicked object not named Sprite_TurnRight counts as a left turn; the index may leave
		// range here and is clamped by UpdatePageBtn during Invalidate.
		if( go.name == "Sprite_TurnRight" )
		{
			mPageIndex++;
		}else
			mPageIndex--;
		
		Invalidate();
	}
	
	void OnCloseClick( GameObject go )
	{
		SetVisible( false, false);
		// Restores the current zone's background music from the Zone table, skipped when the zone
		// has no row.
		Data mapInfoData = DataListManager.inst.GetData( "Zone", Singleton< MapManager >.inst.zoneID );
		if( mapInfoData != null )
			SOUND.PlayBGM( mapInfoData.GetString( "BGM" ) );
		PLAYER.SendTriggerWrap		= false;
		PLAYER.LastSendTrigger		= Time.time;
	}

	
	protected override void OnOpen()
	{	
		PLAYER.DisableAutoHuntMode();
		PLAYER.ResetAuto( false );
		Invalidate();
	}
	
	protected override void OnInvalidate()
	{
		UpdatePageBtn();
		UpdateIndicate();
		UpdateModeBtn();
		UpdateTitle();
		UpdateDungeonInfo();
		
		// Centring comes last, after the index was clamped to the same capped count that
		// UpdateDungeonInfo used to size mMap.
		mCenter.CenterOn( mMap[mPageIndex].GetComponent<Transform>() );
	}
	
	void UpdateTitle()
	{
		
		// The title sprite name comes from the player's map info at the current page index.
		string titleText = PLAYER.DungeonMapInfo[mPageIndex].Title;
		mSprites["Title"].spriteName = titleText;
		
		//副本标题面板根据副本类型变换
		bool isElite = (mMode==Mode.Elite)?true:false;
		mSprites["TitleBorder"].spriteName=isElite?"TitleE":"TitleN";
		
	}
	
	void UpdateDungeonInfo()
	{
		
		if( mMode == Mode.Normal )
		{
			// Passed-map counts use key 1 for Normal and 2 for Elite, the same keys used by
			// UpdateModeBtn, UpdateIndicate and UpdatePageBtn.
			UpdateDungeonMap(1);
		}
			
		if( mMode == Mode.Elite )
		{
			UpdateDungeonMap(2);
		}
		
		mMap[mPageIndex].OnInvalidate();
	}
	
	void UpdateModeBtn()
	{
		int normalCnt = PLAYER.GetPassedMapCnt(1);
		int eliteCnt = PLAYER.GetPassedMapCnt(2);
		
		// For Normal or Elite, exactly one of the two mode buttons shows its Select sprite.
		if( mMode==Mode.Normal )
		{
			SetModeStatus( "Normal", 1 );
		}
		else
		{
			SetModeStatus( "Normal", 2 );
		}
		
		if(mMode==Mode.Elite)
		{
			SetModeStatus( "Elite", 1 );
			
		}
		else
		{
			SetModeStatus( "Elite", 2 );
		}
	}
	
	void UpdateIndicate()
	{
		int cnt = 0;
		
		if( mMode == Mode.Normal )
		{
			cnt = PLAYER.GetPassedMapCnt( 1 );
		}
		
		if( mMode == Mode.Elite )
		{
			cnt = PLAYER.GetPassedMapCnt( 2 );
		}
		
		// Uses the same cap of 3 as UpdateDungeonMap; e.g. 2 passed maps show Indicate1 and
		// Indicate2, with the one at mPageIndex swapped for its Active sprite.
		cnt = ( cnt > 3 ) ? 3 : cnt;
		for( int i = 0; i < mPageIndicate.Count; i++ )
		{
			if( i >= cnt )	// 不显示
			{
				mPageIndicate[i].gameObject.SetActive( false );
			}
			else	// 显示
			{
				mPageIndicate[i].gameObject.SetActive( true );
				
				if( mPageIndex == i )
				{
					mSprites["Indicate" + ( i + 1 ) + "Active"].gameObject.SetActive( true );
					mSprites["Indicate" + ( i + 1 )].gameObject.SetActive( false );
				}
				else
				{
					mSprites["Indicate" + ( i + 1 ) + "Active"].gameObject.SetActive( false );
					mSprites["Indicate" + ( i + 1 )].gameObject.SetActive( true );
				}
			}
		}
		
		// Re-lays out the row after its children were toggled.
		indicateParent.GetComponent<UIGrid>().Reposition();
	}
	
	void UpdatePageBtn()
	{
		int cnt = 0;
		
		if( mMode == Mode.Normal )
		{
			cnt = PLAYER.GetPassedMapCnt( 1 );
		}
		
		if( mMode == Mode.Elite )
		{
			cnt = PLAYER.GetPassedMapCnt( 2 );
		}
		
		cnt = ( cnt > 3 ) ? 3 : cnt;
		// With 0 or 1 page both arrows hide and the index is forced to 0; e.g. cnt 0 gives cnt - 1
		// = -1, which the next line raises back to 0.
		if(cnt<=1)
		{
			mPageLeft.gameObject.SetActive(false);
			mPageRight.gameObject.SetActive(false);
			if(mPageIndex>= cnt)
				mPageIndex = cnt - 1 ;
			mPageIndex=(mPageIndex<0)?0:mPageIndex;
			return;
		}
		
		// Otherwise the index is clamped into 0..cnt-1; the left arrow shows only above page 0 and
		// the right arrow only below the last page, so cnt 3 with index 1 shows both.
		if( mPageIndex >= cnt )
		{
			mPageIndex = cnt - 1 ;
		}

		mPageIndex = (mPageIndex<0)?0:mPageIndex;

		if(mPageIndex >= 1)
		{
			mPageLeft.gameObject.SetActive(true);
		}
		else
		{
			mPageLeft.gameObject.SetActive(false);
		}
		
		if(mPageIndex < cnt-1)
		{
			mPageRight.gameObject.SetActive(true);
		}else
		{
			mPageRight.gameObject.SetActive(false);
		}
		
	}
	
}
