using UnityEngine;
using System.Collections.Generic;
using DataProperty;

public class Panel_DungeonDetailInfo : IPanel
{
	private Dictionary<string, UILabel> mLabels;

	private Dictionary<string, UISprite> mSprites;

	private Data data;

	public DungeonInfo Info;

	protected override void OnAwake()
	{
		UI.AddPanel<Panel_DungeonDetailInfo>(this);
		mLabels = UI.GetUIElement<UILabel>(this.transform);
		mSprites = UI.GetUIElement<UISprite>(this.transform);
		mLabels["Description"].text = TEXT.LABEL("DungeonInstruction");
		UIEventListener.Get(mSprites["Mask"].gameObject).onClick += OnCloseClick;
	}



	/// <summary>
	/// Invalidate runs before data is loaded, so OnInvalidate must not see a null data on the first
	/// open.
	/// </summary>
	protected override void OnOpen()
	{
		Invalidate();
		data = DataListManager.inst.GetData("DungeonText", Info.DungeonData.GetInt("Description"));
	}

	protected override void OnSetDepth()
	{
		// Pulls the panel 400 units toward the camera so it draws in front of the battle view.
		transform.localPosition = Vector3.forward * -400f;
	}

	private void OnCloseClick(GameObject go)
	{
		SetVisible(false, false);
	}

	protected override void OnInvalidate()
	{
		string text = data.GetString("RuleDescriptionCHS");
		mLabels["Detail"].text = text;
	}
}
