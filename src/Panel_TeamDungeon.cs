using UnityEngine;
using Share;

// 组队副本入口.
public class Panel_TeamDungeon : IPanel
{
    private ListItem_TeamDungeonEntry[] mDungeonList;

	protected override void OnAwake ()
	{
		UI.AddPanel<Panel_TeamDungeon>(this);

		// Entries come from the prefab hierarchy, so adding a dungeon means adding a child, not
		// code.
		mDungeonList = transform.GetComponentsInChildren<ListItem_TeamDungeonEntry>();
		UIEventListener.Get(transform.FindChild("Sprite_Close").gameObject).onClick += OnCloseClick;
		
	}

	public void Init()
    {
        for (int ix = 0; ix < mDungeonList.Length; ++ix)
        {
            mDungeonList[ix].OnInvalidate();
        }
	}

	/// <summary>
	/// Closing returns the player to the battle panel.
	/// </summary>
	void OnCloseClick(GameObject go)
	{
		SetVisible(false);
		UI.SetVisiblePanel<Panel_Battle>(true);
	}
}
