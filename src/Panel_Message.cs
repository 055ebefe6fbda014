/*
 * Shows a message label on a panel and hides the panel when its full-screen mask is clicked.
 */
using UnityEngine;

public class Panel_Message : IPanel
{
	private UILabel mText;
	private UISprite mMask;
	
	protected override void OnAwake()
	{
		mText = transform.FindChild("Label_Message").GetComponent<UILabel>();
		mMask = transform.FindChild("Sprite_Mask").GetComponent<UISprite> ();
		UIEventListener.Get(mMask.gameObject).onClick += new UIEventListener.VoidDelegate(MaskClick);
	}

	private void MaskClick (GameObject go)
	{
		SetVisible(false);
	}

	/// <summary>
	/// Only sets the text; showing the panel is left to the caller.
	/// </summary>
	public void Init(string message)
	{
		mText.text = message;
	}
}
