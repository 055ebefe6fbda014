/*
 * Pages through the monster card handbook eight cards at a time and opens a detail panel when a
 * card is clicked. OnOpen resets to page 1, and UpdatePage rebuilds the current page. The left and
 * right buttons keep nowPage within 1 to allPage. The hunter button shows the wait indicator and
 * starts HunterManager's init. Its onInitFinish callback, bound in OnAwake, hides this panel and
 * the card main panel and then opens Panel_Hunter.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_HandBook : IPanel 
{
	//Label List
	Dictionary<string, UILabel> mLabels;
	Dictionary<string, UISprite> mSprites;

	private int nowType;

	//Item List
	private List<Transform> mGameObject = new List<Transform>();
	//当前页数
	private int nowPage = 1;
	private List<ListItem_OgreCard> showedCard = new List<ListItem_OgreCard>();
	

	override protected void OnAwake()
	{
		//Action
		mLabels = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform) ;
		for (int i = 1;i <= 8; i++)
		{
			mGameObject.Add(transform.Find("GameObject" + i));
		}
		//返回
		UIEventListener.Get(mSprites["BackBtn"].gameObject).onClick = OnClickBack;
		//上一页
		UIEventListener.Get(mSprites["LeftBtn"].gameObject).onClick = OnClickLeft;
		//下一页
		UIEventListener.Get(mSprites["RightBtn"].gameObject).onClick = OnClickRight;
		//猎人合成
		UIEventListener.Get(mSprites["HunterBtn"].gameObject).onClick = OnClickHunter;
		Singleton<HunterManager>.inst.onInitFinish = OnHunterInitFinish;
	}
	
	override protected void OnOpen()
	{
		nowPage = 1;
		UpdatePage();
	}
	/// <summary>
	/// 更新页数
	/// </summary>

	private int allPage = 0;

	private void UpdatePage()
	{
		//获取总页数
		allPage = (MonsterCardControl.handBookDic.Count + 7) / 8;
		// allPage is a ceiling division by 8. For example, 17 entries give (17 + 7) / 8 = 3 pages.
		// An empty handbook gives 0, so the label reads 1/0.
		mLabels["Page"].text = nowPage + "/" + allPage;
		if (showedCard.Count > 0)
		{
			foreach(ListItem_OgreCard card in showedCard)
			{
				// Destroy would only remove the old cards at the end of the frame, so they would
				// sit beside the new cards created below under the same slot transforms.
				DestroyImmediate(card.gameObject);
			}
			showedCard.Clear();
		}
		//需要显示个数
		int needCount = 8;
		for (int i = 0;i <= needCount - 1;i ++)
		{
			//有就显示卡牌
			foreach(IMonsterCard_ItemInfo data in MonsterCardControl.handBookDic.Values)
			{
				// BookPosition is 1-based. Slot i on page p shows the entry with BookPosition i +
				// (p - 1) * 8 + 1, so slot 0 of page 2 shows position 9. A position with no entry
				// leaves its slot empty.
				if (data.BookPosition - 1 == (i + (nowPage - 1) * 8))
				{
					ListItem_OgreCard card = UI.CreateListItem<ListItem_OgreCard>(mGameObject[i]);
					UIEventListener.Get(card.gameObject).onClick = OnClickCard;
					card.Init(data,0);
					showedCard.Add(card);
					break;
				}
			}
	}
	}

	/// <summary>
	/// 按钮事件
	/// </summary>
	void OnClickBack(GameObject go)
	{
		SetVisible(false);
	}

	void OnClickLeft(GameObject go)
	{
		print("left");
		if (nowPage != 1)
		{
			nowPage -= 1;
			UpdatePage();
		}
	}

	void OnClickRight(GameObject go)
	{
		print("right");
		if (nowPage < allPage)
		{
			nowPage += 1;
			UpdatePage();
		}
	}

	void OnClickCard(GameObject go)
	{
		Panel_OgreDetail panel = UI.SetVisiblePanel<Panel_OgreDetail>(true);
		panel.Init(go.GetComponent<ListItem_OgreCard>().mOgreCard,(int)TIPS_TYPE.HANDBOOK);
	}

	void OnHunterInitFinish()
	{
		UI.ReleaseWait();
		UI.SetVisiblePanel<Panel_HandBook>(false);
		UI.SetVisiblePanel<Panel_MonsterCardMain>(false);
		//关闭所有弹出的ItemTips
		UI.CloseAllPanel();
		Panel_Hunter panel = UI.GetPanel<Panel_Hunter>();
		panel.SetVisible(true);
	}
	void OnClickHunter(GameObject go)
	{
		UI.Wait();
		Singleton<HunterManager>.inst.Init();
	}
}
