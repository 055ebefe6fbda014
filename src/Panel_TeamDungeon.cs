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
		// The prefab held one entry a grade, named after its grade.
		foreach (DungeonCharacterGrade grade in System.Enum.GetValues(typeof(DungeonCharacterGrade)))
		{
			GameObject entry = NGUITools.AddChild(gameObject, Singleton<ResManager>.inst.ResLoad("UI/ListItem/ListItem_TeamDungeonEntry", typeof(GameObject)) as GameObject);
			entry.name = ((int)grade).ToString();
			entry.GetComponent<ListItem_TeamDungeonEntry>().grade = grade;
		}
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
