/*
 * Controls a quick-finish button inside dungeons for characters at VIP level 2 or higher.
 * UpdateInfo keeps the widget only in dungeon types 6, 7 or 8 outside WonderLand mode. There it
 * wires the click to finishing the dungeon, or to a message that the boss must be killed first.
 */
using DataProperty;
using UnityEngine;

public class Widget_PassNow : MonoBehaviour {
	GameObject mPass;

	public Widget_PassNow () {
	}

	private void Awake()
	{
		mPass = transform.FindChild("Sprite_Pass").gameObject;	
	}
	
	public void UpdateInfo()
	{
		if (PLAYER.CurrentActor.VipLevel >= 2)
		{
			
			if (PLAYER.CurDungeonInfo == null)
			{
				gameObject.SetActive(false);
				return;
			}
			
			// Every path that does not match falls through to hide the widget; this method never
			// activates it again.
			if (PLAYER.IsInDungeon && PLAYER.DungeonResMode != PLAYER.DungeonMode.WonderLand)
			{
				if(PLAYER.CurDungeonInfo.DungeonType == 6 || PLAYER.CurDungeonInfo.DungeonType == 7 || PLAYER.CurDungeonInfo.DungeonType ==8)
				{
					if(PLAYER.ShowQuickFinish)
					{
						UIEventListener.Get(mPass).onClick = OnPassClick;
					}
					else
					{
						UIEventListener.Get(mPass).onClick = OnLockClick;
					}
					return;
				}
			}
			

			gameObject.SetActive(false);
			return;	
			
		}
		else
		{
			gameObject.SetActive(false);	
		}
	}
	
	private void OnPassClick(GameObject go)
	{	
		// Sends the finish request, marks the dungeon ended and leaves auto-hunt; auto mode is
		// reset only when the info panel reports auto-hunt.
		NET.GAME_REQ.Request_DungeonFinish();
		PLAYER.SetDungeonEnd();
		PLAYER.DisableAutoHuntMode();
		
		if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
		{
			PLAYER.ResetAuto(false);
		}
	}
	
	private void OnLockClick(GameObject go)
	{
		UI.FloatingBox(TEXT.MESSAGE("NeedKillBoss"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
	}
}
