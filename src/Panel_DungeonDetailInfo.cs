/*
 * Shows a dungeon's rule text in a popup: OnOpen loads the DungeonText row whose id is Info's
 * Description value, and OnInvalidate writes that row's RuleDescriptionCHS into the Detail label.
 * Info must be set before the panel opens, and tapping the Mask closes it.
 */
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
	/// Invalidation also runs on the panel's first frame, before any open has loaded data, so
	/// OnInvalidate skips a null data.
	/// </summary>
	protected override void OnOpen()
	{
		Invalidate();
		data = DataListManager.inst.GetData("DungeonText", Info.DungeonData.GetInt("Description"));
	}

	protected override void OnSetDepth()
	{
		transform.localPosition = Vector3.forward * -400f;
	}

	private void OnCloseClick(GameObject go)
	{
		SetVisible(false, false);
	}

	protected override void OnInvalidate()
	{
		if (data == null)
			return;
		string text = data.GetString("RuleDescriptionCHS");
		mLabels["Detail"].text = text;
	}
}
