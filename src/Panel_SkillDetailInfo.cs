/*
 * Popup showing one skill's basic info: OnInvalidate fills the ListItem_SkillBasicInfo child or
 * hides it along with the mask when given null, and clicking the mask closes the panel.
 */
using UnityEngine;

public class Panel_SkillDetailInfo : IPanel
{
	public float OffsetX;

	public float ComboHalfHeight;

	public float BasicHalfHeight;

	ListItem_SkillBasicInfo mBasic;

	Transform mMask;

	Share.SkillInfo mSkillInfo;

	protected override void OnAwake()
	{
		UI.AddPanel(this);
		
		SetShowPosition(new Vector2(-100f, 0));

		mBasic = transform.FindChild("Basic").GetComponent<ListItem_SkillBasicInfo>();

		mMask = transform.FindChild("Sprite_InfoMask");

		UIEventListener.Get(mMask.gameObject).onClick += OnClickMask;
	}

	public void EnableMask(bool enable)
	{
		if (mMask != null)
			mMask.gameObject.SetActive(enable);
		
	}

	void OnClickMask(GameObject go)
	{

		SetVisible(false, false);

		
	}

	public void OnInvalidate(Share.SkillInfo info)
	{
		// Null hides both the info and the mask and keeps the previous mSkillInfo.
		if (info == null)
		{
			mBasic.gameObject.SetActive(false);
			mMask.gameObject.SetActive(false);

			return;
		}
		mSkillInfo = info;
		mBasic.gameObject.SetActive(true);
		
		mBasic.OnInvalidate(mSkillInfo);
	}
}
