/*
 * Lets the player pick one of three gift items for a wedding stage and pay for it in diamonds.
 * Init must run before the panel opens, because OnOpen reads the item and cost lists that Init
 * fills. Both lists need at least three entries. The chosen index goes to
 * WeddingManager.inst.SendSelectWeddingItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_WeddingSelectHostItem : IPanel
{
	Dictionary<string, UILabel> mLabels = null;
	Dictionary<string, UISprite> mSprites = null;

	UIToggle[] itemSelectToggle = null;

	private string[] items = null;
	private string[] cost  = null;

	protected override void OnAwake()
	{
		UI.AddPanel<Panel_WeddingSelectHostItem>(this);
		mLabels = UI.GetUIElement<UILabel>(this.transform);
		mSprites = UI.GetUIElement<UISprite>(this.transform);

		itemSelectToggle = transform.Find("Sprite_bg0").GetComponentsInChildren<UIToggle>();

		UIEventListener.Get(mSprites["Sure"].gameObject).onClick = OnClickSure;
	}

	public void Init(bool isGroom, int stage)
	{
		if(isGroom)
		{
			items = WeddingManager.inst.GetGroomGiftList(stage);
		}
		else
		{
			items = WeddingManager.inst.GetBrideGiftList(stage);
		}
		cost = WeddingManager.inst.GetHostGiftCostList(stage);
	}

	protected override void OnOpen()
	{
		mLabels["Name1"].text = items[0];
		mLabels["Name2"].text = items[1];
		mLabels["Name3"].text = items[2];

		for(int i = 0; i < 3; i++)
		{
			if(PLAYER.Currrencise[CurrenciesType.Diamond] >= ZALVEROUtil.ToInt(cost[i]))
			{
				mLabels["Cost" + i].text = cost[i];
			}
			else
			{
				// Costs the player cannot afford are wrapped in NGUI colour markup, so they draw
				// in red.
				mLabels["Cost" + i].text = "[ff0000]" + cost[i] + "[-]";
			}
		}
	}

	public void UpdateRemainTime(string time)
	{
		mLabels["RemianTime"].text = time;
	}

	public void OnClickSure(GameObject go)
	{
		// Stays -1 when no active toggle is checked, and then the click does nothing. The first
		// active checked toggle wins.
		int i = -1;
		// 哪个item被选中
		if(itemSelectToggle[0].gameObject.activeSelf && itemSelectToggle[0].value)
		{
			i = 0;
		}
		else if(itemSelectToggle[1].gameObject.activeSelf && itemSelectToggle[1].value)
		{
			i = 1;
		}
		else if(itemSelectToggle[2].gameObject.activeSelf && itemSelectToggle[2].value)
		{
			i = 2;
		}

		if(i >= 0)
		{
			// The balance is checked again at click time, because it may have changed since OnOpen
			// coloured the costs.
			if(PLAYER.Currrencise[CurrenciesType.Diamond] >= ZALVEROUtil.ToInt(cost[i]))
			{
				WeddingManager.inst.SendSelectWeddingItem(i);
				Close();
			}
			else
			{
				UI.FloatingBox(TEXT.LABEL("DiamondNotEnough"), 100, default(Color));
			}
		}
	}

	private void OnClickClose(GameObject go)
	{
		SOUND.PlaySound(SOUND_PATH.BtnClick1);
		Close();
	}

	public void Close()
	{
		UI.RemovePanel<Panel_WeddingSelectHostItem>(this);
		GameObject.Destroy(this.gameObject);
	}
}
