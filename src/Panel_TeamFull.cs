/*
 * Pops up when a team is full and runs a 10-second countdown on the OK button, after which OK runs
 * on its own. Init sets the title and stores the entry currency (cType), the purchase-count
 * currency (cType1) and the dungeon type for a purchase. OK enters the dungeon when entries
 * remain. Otherwise it offers a purchase, and declining still sends the enter request. Accepting
 * shows the price, and confirming either sends a buy request or, at the VIP limit, shows a pay
 * prompt.
 */
using UnityEngine;
using System.Collections;
using Share;
using Message.Server.Game.Protocol.CZ;

// 队伍满员后弹出的界面.
// 1. 次数不足时提示.
// 2. 10秒后自动挑战并关闭界面.
public class Panel_TeamFull : IPanel
{
	private Transform okBtn;
	private Transform cancelBtn;

	private UILabel label;
	private UILabel label1;

	private CurrenciesType cType;
	private CurrenciesType cType1;
	private int dungeonType;

	public void Init(string str, int dungeonType, CurrenciesType cType, CurrenciesType cType1)
	{
		label.text = TEXT.LABEL(5196) + str;
		this.cType = cType;
		this.cType1 = cType1;
		this.dungeonType = dungeonType;
	}

	protected override void OnAwake()
	{
		UI.AddPanel<Panel_TeamFull>(this);

		cancelBtn = transform.Find("Sprite_Cancel");
		okBtn = transform.Find("Sprite_OK");

		label = transform.Find("Label_Title").GetComponent<UILabel>();
		label1 = transform.Find("Sprite_OK/Label_OK").GetComponent<UILabel>();

		UIEventListener.Get(cancelBtn.gameObject).onClick = OnCancelClick;
		UIEventListener.Get(okBtn.gameObject).onClick = OnOkClick;
	}

	protected override void OnOpen()
	{
		// The countdown starts each time the panel opens.
		StartCoroutine(DoTimer(TEXT.LABEL(4006), 10));
	}

	// 倒计时结束后执行确认.
	IEnumerator DoTimer(string text, int seconds)
	{
		int sec = seconds;
		float lastTime = Time.time;
		label1.text = text + "(" + sec + "s)";
		// Time.time is checked every frame and one second is taken off only after a full second
		// has passed. Starting at 10, the label steps from "(10s)" down to "(0s)", and then OK
		// runs.
		while (sec > 0)
		{
			if (Time.time - lastTime >= 1.0f)
			{
				sec -= 1;
				label1.text = text + "(" + sec + "s)";
				lastTime = Time.time;
			}
			yield return new WaitForEndOfFrame();
		}

		OnOkClick(null);
	}

	void OnOkClick(GameObject go)
	{
		// 拿到最新的剩余特定类型副本的次数,并进行显示.
		Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_TEAM);
		Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamNormalDungeonBuyFreq);
		Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamGuard);

		// Team guard dungeons skip the entry count check and always go straight to the enter
		// request.
		if (PLAYER.Currrencise[cType] <= 0 && cType != CurrenciesType.TeamGuardDungeonCount)
		{
			UI.MessageBox_YesNo(TEXT.MESSAGE("TeamCntNotEnough"), MsgBoxCallback, "UI");
		}
		else
		{
			NET.GAME_REQ.Request_EnterDungeon(TeamManager.dungeonID, PLAYER.CurrentActor.Info.uid, PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon);
			UI.Wait(true);
		}

		SetVisible(false);
	}

	void MsgBoxCallback(bool isYes)
	{
		// 拿到最新的剩余特定类型副本的次数,并进行显示.
		Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_TEAM);
		Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamNormalDungeonBuyFreq);
		if (isYes)
		{
			string dataName = string.Empty;

			switch (cType1)
			{
				case CurrenciesType.TeamNormalDungeonBuyFreq_1:
					dataName = "TeamNormal_1";
					break;
				case CurrenciesType.TeamNormalDungeonBuyFreq_2:
					dataName = "TeamNormal_2";
					break;
				case CurrenciesType.TeamNormalDungeonBuyFreq_3:
					dataName = "TeamNormal_3";
					break;
			}

			// The purchase number is the count bought so far plus 1, limited to 1..VIP limit. For
			// example, with 2 bought and a limit of 5, buyCnt = 3, row 3 of DungeonCost sets the
			// price, and 2 is shown as the count already bought.
			int buyCnt = Mathf.Clamp(PLAYER.Currrencise[cType1] + 1, 1, PLAYER.CurrentActorInfo.VIPData.GetInt(cType1.ToString()));
			var data = DataProperty.DataListManager.inst.GetData("DungeonCost", buyCnt);
			int needDiamond = data.GetInt(dataName);
			string str = string.Format(TEXT.MESSAGE("TeamCntBuy"), needDiamond, buyCnt - 1);

			UI.MessageBoxInfo1(str, "MESSAGE_YES", "MESSAGE_NO", false, "UI", MsgBoxCallback1);
		}
		else
		{
			// Declining the purchase still sends the enter request.
			NET.GAME_REQ.Request_EnterDungeon(TeamManager.dungeonID, PLAYER.CurrentActor.Info.uid, PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon);
			UI.Wait(true);
		}
	}

	void MsgBoxCallback1(bool isYes)
	{
		// 拿到最新的剩余特定类型副本的次数,并进行显示.
		Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_TEAM);
		Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamNormalDungeonBuyFreq);
		if (isYes)
		{
			// At or above the VIP purchase limit, the player is sent to the pay prompt instead of
			// buying.
			if (PLAYER.Currrencise[cType1] >= PLAYER.CurrentActorInfo.VIPData.GetInt(cType1.ToString()))
			{
				UI.MessageBox_YesNo(TEXT.MESSAGE("TeamVIPLevel"), UI.PayBoxCallBack, "UI");
			}
			else
			{
				NET.GAME_REQ.Request_BuyTeamDungeonCnt(dungeonType);
			}
		}
	}

	void OnCancelClick(GameObject go)
	{
		SetVisible(false);
	}
}
