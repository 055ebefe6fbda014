/*
 * Shows the equipped monster cards in up to six fixed slots, and the back button hides the panel.
 * OnAwake caches the slot transforms GameObject1 to GameObject6 in order. Each OnOpen destroys the
 * cards from the previous opening, creates one card for each non-null equipped entry, and slides
 * that slot from y 480 down to 0 over 0.2 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Agreement : IPanel 
{
	//Label List
	Dictionary<string, UILabel> mLabels;
	Dictionary<string, UISprite> mSprites;

	//Item List
	private List<Transform> mGameObject = new List<Transform>();

	private List<ListItem_OgreCard> mItem = new List<ListItem_OgreCard>();
	

	override protected void OnAwake()
	{
		//Action
		mLabels = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform) ;

		UIEventListener.Get(mSprites["BackBtn"].gameObject).onClick = OnClickBack;
		for (int i = 1;i <= 6; i++)
		{
			mGameObject.Add(transform.Find("GameObject" + i));
		}
	}
	
	override protected void OnOpen()
	{
		SOUND.PlaySound(SOUND_PATH.BtnClick6);
		if (mItem != null)
		{
			foreach(ListItem_OgreCard card in mItem)
			{
				Destroy(card.gameObject);
			}
			mItem.Clear();
		}
		// Index i maps equipedList[i] to slot mGameObject[i], so EnabledCount has to stay within
		// the six cached slots. A null entry leaves its slot empty and does not move it.
		for (int i = 0;i < MonsterCardControl.EnabledCount;i++)
		{
			if (MonsterCardControl.equipedList[i] != null)
			{
				//重置card位置
				mGameObject[i].transform.localPosition = new Vector2(mGameObject[i].transform.localPosition.x,480);
				ListItem_OgreCard card = UI.CreateListItem<ListItem_OgreCard>(mGameObject[i]);
				card.Init(MonsterCardControl.equipedList[i],2);
				mItem.Add(card);
				TweenPosition.Begin(mGameObject[i].gameObject,0.2f,new Vector2(mGameObject[i].transform.localPosition.x,0));
			}
		}
	}

	void OnClickBack(GameObject go)
	{
	    SetVisible(false);
	}

}
