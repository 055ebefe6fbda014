/*
 * Plays the dungeon result screen from a reward message handed in through SetRes before the panel
 * opens. OnOpen slides the panel in after short delays, hides the battle HUD panels and calls
 * Invalidate. Invalidate starts timed star and light effects for the star count and fills the
 * reward grid with summed experience and gold plus merged item and pet entries. CheckEnd sets
 * isFinish so that a tap leaves the dungeon, and it leaves on its own five seconds later when
 * CloseUI is true. OnClose clears the reward items and resets auto hunting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using DataProperty;
using Share;


public class Panel_DungeonRes : IPanel {
	
	Dictionary<string, UILabel> mLabels;
	Dictionary<string, UISprite> mSprites;
	
	/// <summary>
	/// Set by SetRes; UpdateStar and UpdateReward return at once while it is null.
	/// </summary>
	PKS_ZC_DUNGEON_REWARD mReward;
	
	
	UIScrollView mItemRoot;
	Transform    mGrid;
	
	Transform mStar;
	
	/// <summary>
	/// Star burst and light effects, created once under the Star node and toggled for each result.
	/// </summary>
	GameObject EffStar1;
	GameObject EffStar2;
	GameObject EffStar3;
	GameObject EffLight;
	
	/// <summary>
	/// When true, CheckEnd leaves the dungeon five seconds after the star sequence ends.
	/// </summary>
	public bool CloseUI = false;
	
	protected override void OnAwake()
    {
		UI.AddPanel<Panel_DungeonRes>( this );
		mLabels  = UI.GetUIElement<UILabel>( transform );
		mSprites = UI.GetUIElement<UISprite>( transform );
		
		mItemRoot = transform.FindChild( "Item" ).FindChild( "ItemRoot" ).GetComponent<UIScrollView>();
		mGrid     = mItemRoot.GetComponent<Transform>().FindChild( "GridRoot" );
		
		// A tap on the result once it has played leaves the dungeon, as the Confirm does.
		UIEventListener.Get( gameObject ).onClick = go => { if( isFinish ) OnConfirmClick( go ); };
		
		mStar = transform.FindChild( "Star" );
		
		EffStar1 = OBJ.CreateObject( "Effect/UI/effect/UI_effect/UI_effect_zhandoujiesuan_xing", mStar, true );
		EffStar1.gameObject.SetActive( false );
		EffStar1.transform.localPosition = new Vector2( -142.73f, 29.94f );
		
		EffStar2 = OBJ.CreateObject( "Effect/UI/effect/UI_effect/UI_effect_zhandoujiesuan_xing", mStar, true );
		EffStar2.gameObject.SetActive( false );
		EffStar2.transform.localPosition = new Vector2( 0f, 66f );
		
		EffStar3 = OBJ.CreateObject( "Effect/UI/effect/UI_effect/UI_effect_zhandoujiesuan_xing", mStar, true );
		EffStar3.gameObject.SetActive( false );
		EffStar3.transform.localPosition = new Vector2( 139.21f, 34.97f );
		
		EffLight = OBJ.CreateObject( "Effect/UI/effect/UI_effect/UI_effect_zhandoujiesuan_guang", mStar, true );
		EffLight.gameObject.SetActive( false );
		EffLight.transform.localPosition = new Vector2( 0, 26.5f );
		
	}

	protected override void OnOpen()
	{
		UI.curDungeonResPanel = this;
		// Starts 925 units above centre; Open_delaytime tweens it to the origin after 0.41 s.
		transform.localPosition = new Vector2(0,925);	
		
		PLAYER.DisableAutoHuntMode();
		
		if( UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt() )
		{
			PLAYER.ResetAuto( false );
		}
		// Confirm shows only for dungeon type 19; removing the handler before adding it keeps a
		// single handler across repeated opens.
		if( PLAYER.CurDungeonInfo != null &&
		    PLAYER.CurDungeonInfo.DungeonType == 19 )	// 武斗
		{
			transform.Find( "Confirm" ).gameObject.SetActive(true);
			UIEventListener.Get(mSprites["Confirm"].gameObject).onClick -= OnConfirmClick;
			UIEventListener.Get(mSprites["Confirm"].gameObject).onClick += OnConfirmClick;
		}
		else
		{
			transform.Find( "Confirm" ).gameObject.SetActive(false);
		}
		
		// Invalidate runs before the delayed coroutines start, so the star timers count from the
		// moment the panel opens.
		Invalidate();
		
		StartCoroutine(SOUND.PlaySoundDelay( "Sound/system/dun_complete2", 0.15f ,false,null,1));
		StartCoroutine(Close_PlayerInfo(0.35f));
		StartCoroutine(Open_delaytime(0.41f));
	}
	
	protected override void OnInvalidate()
	{
		UpdateStar();
		UpdateReward();
	}
	
	void OnConfirmClick(GameObject obj)
	{
		SetVisible( false, false);
		PLAYER.SendDungeonLeave();
	}
	
	void UpdateStar()
	{
		if( mReward == null )
			return;
		
		EffStar1.gameObject.SetActive( false );
		EffStar2.gameObject.SetActive( false );
		EffStar3.gameObject.SetActive( false );
		EffLight.gameObject.SetActive( false );
		
		// All three stars reset to the disabled look before the timers switch on the earned ones.
		for ( int i=0; i<3;i++)
		{
			mSprites["Star"+(i+1)+"Enable"].alpha  = 0;
			mSprites["Star"+(i+1)+"Disable"].alpha = 1;
		}
		
		switch( mReward.StarCount )
		{
		// Stars appear 0.55 s apart starting at 1.0 s, the light plays with the last star and
		// CheckEnd follows; e.g. 3 stars end at 2.5 s. A count above 3 starts no CheckEnd.
		case 0:
			StartCoroutine( CheckEnd( 1 ) );
			break;
		case 1:
			StartCoroutine( PlayStar1( 1.0f ) );
			StartCoroutine(PlayLight(1.0f));
			StartCoroutine( CheckEnd( 1.5f ) );
			break;
		case 2:
			StartCoroutine( PlayStar1( 1.0f ) );
			StartCoroutine( PlayStar2( 1.55f ) );
			StartCoroutine(PlayLight(1.55f));
			StartCoroutine( CheckEnd( 1.9f ) );
			break;
		case 3:
			StartCoroutine( PlayStar1( 1.0f ) );
			StartCoroutine( PlayStar2( 1.55f ) );
			StartCoroutine( PlayStar3( 2.10f ) );
			StartCoroutine(PlayLight(2.10f));
			StartCoroutine( CheckEnd( 2.5f ) );
			break;
		}
	}
	
	IEnumerator CheckEnd(float time)
	{
		float lastTime = Time.time;
		while (Time.time-lastTime<time)
		{
			yield return new WaitForEndOfFrame();
		}
		
		// From here a tap on the panel leaves the dungeon through the handler set in OnAwake.
		isFinish = true;
		yield return new WaitForSeconds(5f);

		// CloseUI is read only after the 5 s wait, so it may be set any time before then.
		if(CloseUI)
		{
			SetVisible( false, false);
			PLAYER.SendDungeonLeave();
		}
	}

	
	IEnumerator Close_PlayerInfo(float delaytime)
	{
		yield return new WaitForSeconds( delaytime );
		UI.SetVisiblePanel<Panel_Attack>( false, false );
		UI.SetVisiblePanel<Panel_MiniMap>( false, false );
		UI.SetVisiblePanel<Panel_PlayerInfoSimple>( false, false );
	}
	
	IEnumerator Open_delaytime(float delaytime)
	{
		yield return new WaitForSeconds( delaytime );
		// Restores normal time and a fixed step of 0.03 × 1 = 0.03 s; the WaitForSeconds delays
		// run in scaled time, so they stretch if the scale was below 1.
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		SOUND.PlaySound( "Sound/system/sys_status_wiz_up");
		TweenPosition.Begin( this.gameObject, 0.25f, Vector2.zero );
		
	}
	
	IEnumerator PlayStar1( float delaytime )
	{
		yield return new WaitForSeconds( delaytime );
		SOUND.PlaySound( "Sound/system/dun_star" );
		EffStar1.gameObject.SetActive( true );
		yield return new WaitForSeconds( 0.3f );
		// The star sprite flips to enabled 0.3 s after its burst effect starts.
		mSprites["Star1Disable"].alpha = 0f;
		mSprites["Star1Enable"].alpha  = 1f;
	}
	
	IEnumerator PlayStar2( float delaytime )
	{
		yield return new WaitForSeconds( delaytime );
		SOUND.PlaySound( "Sound/system/dun_star" );
		EffStar2.gameObject.SetActive( true );
		yield return new WaitForSeconds( 0.3f );
		mSprites["Star2Disable"].alpha = 0f;
		mSprites["Star2Enable"].alpha = 1f;
	}
	
	IEnumerator PlayStar3( float delaytime )
	{
		yield return new WaitForSeconds( delaytime );
		SOUND.PlaySound( "Sound/system/dun_star" );
		EffStar3.gameObject.SetActive( true );
		yield return new WaitForSeconds( 0.3f );
		mSprites["Star3Disable"].alpha = 0f;
		mSprites["Star3Enable"].alpha = 1f;
	}

	IEnumerator PlayLight(float delaytime)
	{
		yield return new WaitForSeconds( delaytime );
		SOUND.PlaySound( "Sound/system/jjc_huanhu" );
		EffLight.gameObject.SetActive( true );
		yield return new WaitForSeconds( 0.2f );
		
	}
	void UpdateReward()
	{
		if( mReward == null )
			return;
		
		UIGrid grid = mGrid.GetComponent<UIGrid>();
		
		// 统计奖励
		int exp = 0;
		int gold = 0;
		
		Dictionary<int, PLAYER.RewardInfo> list = new Dictionary<int, PLAYER.RewardInfo>();
		
		for( int i = 0; i < mReward.Rewards.Count; i++ )
		{
			PKS_ZC_REWARD_ITEM node = mReward.Rewards[i];
			
			int aaa = (int)node.RewardId;
			// Each reward id is parsed with its amount; a null result is skipped.
			PLAYER.RewardInfo reward = PLAYER.ParseReward( aaa.ToString(), node.Number );
			
			if( reward == null )
				continue;
			
			// Experience and gold are summed as integers; int.Parse throws if Num is not a whole
			// number.
			if( reward.Type == PLAYER.RewardInfo.RewardType.EXP )
				exp += int.Parse( reward.Num );
			else if( reward.Type == PLAYER.RewardInfo.RewardType.GOLD )
				gold += int.Parse( reward.Num );
			else if( reward.Type == PLAYER.RewardInfo.RewardType.ITEM || 
				reward.Type == PLAYER.RewardInfo.RewardType.PET )
			{
				int n = int.Parse( reward.Num );
				int old = 0;
				// Items and pets with the same data ID merge into the first RewardInfo seen, whose
				// Num becomes the running total; e.g. entries of 3 and 2 for one ID leave one
				// entry with Num 5.
				if( !list.ContainsKey( reward.DataInfo.ID ) )
				{
					list.Add( reward.DataInfo.ID, reward );
				}
				else
				{
					old = int.Parse( list[reward.DataInfo.ID].Num );
				}
				list[reward.DataInfo.ID].Num = ( old + n ).ToString();
			}
		}
		
		// 创建Node
		foreach( PLAYER.RewardInfo reward in list.Values )
		{
			ListItem_DungeonItem item = UI.CreateListItem<ListItem_DungeonItem>( mGrid,  Vector3.zero, null, "UI/ListItem/Dungeon/" );
		    item.Atlas = reward.AtlasName;
			item.Icon  = reward.Icon;
			item.SetData( reward.DataInfo );
			// Only items and pets reach this list, so any type other than ITEM is a pet.
			if( reward.Type == PLAYER.RewardInfo.RewardType.ITEM )
			{
				item.SetType( ListItem_DungeonItem.ItemType.ITEM );
			}
			else
			{
				item.SetType( ListItem_DungeonItem.ItemType.PET );
			}
			item.Num = reward.Num;
			
			CardInfo card = new CardInfo( reward.DataInfo );
			item.OnAvalidate( false );
			
			// Each item starts its animator after 0.8 s.
			StartCoroutine( item.PlayItemAnimator( 0.8f , "UI/Controller/ListItem_DungeonItem1"));
			
			
		}
		
		mLabels["GoldVal"].text = TEXT.LABEL("Gold") + gold;
		mLabels["ExpVal"].enabled =true;
		mLabels["ExpVal"].text = TEXT.LABEL("EXP") + exp;
		// The experience line is purple for dungeon type 7 and green otherwise.
		if(PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == 7)
		{
			mLabels["ExpVal"].color = COLOR.Tip_Purple;
		}
		else
		{
			mLabels["ExpVal"].color = COLOR.Tip_Green;
		}
		
		
		grid.Reposition();
	}

	protected override void OnClose()
	{
		PLAYER.DisableAutoHuntMode();
		if( UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt() )
		{
			PLAYER.ResetAuto( false );
		}
		// UpdateReward only adds items, so clearing here stops the next result from stacking on
		// this one.
		ClearOriginItem();
	}
	
	void ClearOriginItem()
	{
		if( mGrid == null )
			return;
		
		ListItem_DungeonItem[] items = mGrid.GetComponentsInChildren<ListItem_DungeonItem>();
		foreach( ListItem_DungeonItem item in items )
		{
			GameObject.Destroy( item.gameObject );
		}
	}
	
	public void SetRes(PKS_ZC_DUNGEON_REWARD reward)
	{
		// Must run before OnOpen's Invalidate for stars and rewards to show.
		mReward = reward;
	}
}
