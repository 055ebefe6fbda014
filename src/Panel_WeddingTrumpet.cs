/*
 * Offers to announce a wedding time for a diamond price. Init fills the date and price labels, and
 * it must run before the send button is used, because the click parses the stored price.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_WeddingTrumpet : IPanel
{
	Dictionary<string, UILabel> mLabels = null;
	Dictionary<string, UISprite> mSprites = null;

	private string trumpetCost;

	protected override void OnAwake()
	{
		UI.AddPanel<Panel_WeddingTrumpet>(this);
		mLabels = UI.GetUIElement<UILabel>(this.transform);
		mSprites = UI.GetUIElement<UISprite>(this.transform);

		UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
		UIEventListener.Get(mSprites["SendTrumpet"].gameObject).onClick = OnClickSendTrumpet;
	}

	public void Init(string date, string cost)
	{
		string[] hourMin = date.Split(':');
		// Only the part after the first colon is kept as the price, so "x:50" yields "50".
		trumpetCost = cost.Split(':')[1];

		mLabels["Date"].text = string.Format(TEXT.LABEL("WeddingTrumpetLabel"), hourMin[0], hourMin[1]);
		mLabels["Money"].text = trumpetCost;
	}

	private void Close()
	{
		UI.RemovePanel<Panel_WeddingTrumpet>(this);
		GameObject.Destroy(this.gameObject);
	}

	private void OnClickClose(GameObject go)
	{
		SOUND.PlaySound(SOUND_PATH.BtnClick1);
		Close();
	}

	private void OnClickSendTrumpet(GameObject go)
	{
		SOUND.PlaySound(SOUND_PATH.BtnClick1);
		// With too few diamonds, the buy-diamond prompt opens and this panel stays open. Otherwise
		// the trumpet is sent and the panel closes.
		if(PLAYER.Currrencise[CurrenciesType.Diamond] < int.Parse(trumpetCost))
		{
			UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO",new MessageCallback_YesNo(UI.PayBoxCallBack), SOUND_PATH.BuyFaild);
		}
		else
		{
			WeddingManager.inst.SendWeddingTrumpet();
			Close();
		}
	}
	
}
