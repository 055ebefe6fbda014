/*
 * Shows a stamina popup with current stamina against its ceiling, purchases left, time to the next
 * recovery tick and to full recovery, and a buy button. Awake caches labels and sprites by name
 * and reads the ceiling, tick interval and amount per tick from the RecoveryConfig table.
 * OnInvalidate sets the target times for the next tick and for full recovery and fetches the
 * exchange query. Show refreshes that query and opens the popup, and Update redraws the labels
 * every frame while the root is active.
 */
using System;
using System.Collections.Generic;

using DataProperty;
using Message.Server.Game.Protocol;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class Widget_PhysicalRecover : MonoBehaviour {
	private Data mData;

	private Transform root;
	private Dictionary<string, UILabel> mLabels;
	private Dictionary<string, UISprite> mSprites;
	private Transform labelGroup1;
	private Transform labelGroup2;
	private Transform bottomGroup;
	private UILabel label_hp;
	private UISprite sprite_hpGauge;

	private int height = 102;
	private int height1 = 172;
	private Vector3 bottomPos1 = new Vector3(65, -146.9f, 0);
	private Vector3 bottomPos2 = new Vector3(65, -78.6f, 0);

	private Color color1 = new Color(0.95f, 0.4f, 0.32f);
	private Color color2 = new Color(0.51f, 0.82f, 0.35f);

	private DateTime nextTime;
	private DateTime totalTime; 
	private int physicalMax;
	private int interval;
	private TimeSpan ts;
	private int value;

	private string intervalStr;

	/// <summary>
	/// Exchange query for stamina. When args[0] is zero the count turns red and buying is blocked.
	/// The count label shows args[1] minus args[0] over args[1], and args[2] and args[3] are passed
	/// on as the price and the former price.
	/// </summary>
	private Ask<PKS_ZC_EXCHANGERESULTLIST> ask;

	void Update()
	{
		if(PLAYER.CurrentActor == null)
		{
			return;
		}

		if(PLAYER.CurrentActorInfo == null)
		{
			return;
		}

		// Recovery times matter only below the ceiling; at or above it the popup shrinks and shows
		// the finished message.
		bool needShowRecoverTime = PLAYER.Currrencise[CurrenciesType.Physical] < physicalMax;

		if(root.gameObject.activeSelf)
		{
			string tex = (int)ask.args[0] == 0 ? "[FE6854]" : "[79FE54]";
			mLabels["BuyCnt"].text = TEXT.LABEL("BuyCount") + " " + tex + ((int)ask.args[1] - (int)ask.args[0]) + "/" + ask.args[1] + "[-]";
			mLabels["CurPhy"].text = TEXT.LABEL("CurPhysical") + " " + PLAYER.Currrencise[CurrenciesType.Physical] + "/" + physicalMax;

			if(needShowRecoverTime)
			{
				mSprites["bg"].height = height1;
				labelGroup1.gameObject.SetActive(true);
				bottomGroup.localPosition = bottomPos1;

				TimeSpan ts = nextTime - DateTime.Now;
				string str = string.Empty;
				// Once a target time has passed, the frame returns early, so the labels keep their
				// last text until OnInvalidate sets new targets.
				if(ts.Ticks < 0)
				{
					return;
				}
				else
				{
					// The span's ticks become a DateTime counted from year 1 only so that HH:mm:ss
					// formatting works; spans of a day or more wrap, e.g. 25 hours shows as 01.
					DateTime dt = new DateTime(ts.Ticks);
					str = string.Format("{0:HH : mm : ss}", dt);
				}

				mLabels["NextTime"].text = TEXT.LABEL("NextPhysicalRecover") + " " + str;

				ts = totalTime - DateTime.Now;
				if(ts.Ticks < 0) 
				{
					return;  //完全恢复的时间为负数 不显示
				}
				else
				{
					DateTime dt = new DateTime(ts.Ticks);
					str = string.Format("{0:HH : mm : ss}", dt);
				}

				mLabels["TotalTime"].text = TEXT.LABEL("TotalPhysicalRecover") + " " + str;

				mLabels["Interval"].text = TEXT.LABEL("PhysicalInterval") + intervalStr;
			}
			else
			{
				mSprites["bg"].height = height;
				labelGroup1.gameObject.SetActive(false);
				bottomGroup.localPosition = bottomPos2;
				mLabels["NextTime"].text = TEXT.LABEL("PhysicalRecoverFinish");
			}
		}
	}

	void Awake()
	{
	   root = transform.Find("root");
		// Root is switched on around the element lookup and then off again, so the popup starts
		// closed.
		root.gameObject.SetActive(true);
		mLabels = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform);
		root.gameObject.SetActive(false);
		labelGroup1 = root.Find("labelGroup1");
		bottomGroup = root.Find("bottom");
		
		UIEventListener.Get(mSprites["add"].gameObject).onClick = OnAddPhysicalBtnClick;
		UIEventListener.Get(mSprites["mask"].gameObject).onClick = OnMaskBtnClick;

		DataList dList = DataListManager.inst.GetDataList("RecoveryConfig");
		physicalMax = dList.Get("Physical_Ceiling").GetInt("RecValue");
		interval = dList.Get("Physical_RecoverTime").GetInt("RecValue");
		value = dList.Get("Physical_Recover").GetInt("RecValue");

		// The interval text uses whole minutes once the interval reaches a minute and drops the
		// leftover seconds. E.g. 90 seconds shows 1 minute and 45 shows 45 seconds, while the
		// TimeSpan keeps both parts.
		int minute = interval / 60;
		int second = interval % 60;
		
		if( minute == 0)
		{
			intervalStr = interval + TEXT.LABEL("Second");
		}
		else if( minute != 0)
		{
			intervalStr = minute + TEXT.LABEL("MINUTES");
		}
		ts = new TimeSpan(0, minute, second);
	}

	public void OnInvalidate()
	{
		// The next tick is taken to be one full interval after this call.
		nextTime = DateTime.Now.Add(ts);
		ask = Exchanger.Exchange(CurrenciesType.Physical);

		int needRecoverPhysical = physicalMax - PLAYER.Currrencise[CurrenciesType.Physical];

		// Ceiling division of the missing stamina by the amount per tick; e.g. 7 missing at 5 per
		// tick needs 2 ticks. The full-recovery time counts whole intervals from now.
		int times = (needRecoverPhysical + value - 1) / value;

		int needSeconds = interval * times;
		int minutes = needSeconds / 60;
		int seconds = needSeconds % 60;

		TimeSpan a = new TimeSpan(0, minutes, seconds);
		totalTime = DateTime.Now.Add(a);
	}

	public void Show()
	{
		ask = Exchanger.Exchange(CurrenciesType.Physical);
		root.gameObject.SetActive(true);
	}

	private void OnAddPhysicalBtnClick(GameObject go)
	{
		string messageText = TEXT.LABEL("buy") + TEXT.LABEL("Physical") + string.Format(TEXT.LABEL("ShopCanBuyCnt"), ask.args[0]);
		string moneyName = TEXT.LABEL("ShopConvert") + TEXT.LABEL("Physical");
		int price = (int)ask.args[2];
		int formerPrice = (int)ask.args[3];
		Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
		Panel_Arena panelArena =UI.GetPanelExist<Panel_Arena>();
		// When the arena panel is visible, the buy panel is placed two depth levels above it.
		if(panelArena && panelArena.IsVisible())
		{
			panel.SetDepth(panelArena.GetComponent<UIPanel>().depth + 2);
		}
		// The confirm option is enabled only while args[0] is positive; MessageBoxCallback handles
		// the answer.
		panel.OpenBoxInfo(messageText, moneyName, "diamond", "Physical",price, formerPrice, 0 < (int)ask.args[0], MessageBoxCallback);
	}
	
	private void MessageBoxCallback(bool isYes)
	{
		if (isYes)
		{
			// On yes with purchases left, CanBeTrue decides the outcome. If true, the success box
			// shows and the answer goes to the exchange callback; otherwise the player is asked to
			// buy diamonds.
			if (0 < (int)ask.args[0])
			{
				if (ask.CanBeTrue)
				{
					UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
					ask.callback(isYes, null);
				}
				else
				{
					UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_YES", "MESSAGE_NO", MsgBoxCallback, SOUND_PATH.BuyFaild);
				}
			}
		}
	}
	
	private void MsgBoxCallback(bool isYes)
	{
		if (isYes)
		{
		}
	}
	
	private void OnMaskBtnClick(GameObject go)
	{
		// Tapping the mask closes the popup; the frame-by-frame label updates in Update stop while
		// the root is inactive.
		root.gameObject.SetActive(false);
	}
}
