/*
 * Plays the announcement shown when a menu feature unlocks. Init loads the "Limit" data row for
 * the id, hides the content and disables the click mask. OnOpen then fades the background, icon
 * and texts in over timed coroutine steps and enables the mask. A click, or DelayClose after two
 * seconds, flies the icon toward a per-id screen position, fades it out, refreshes the player menu
 * and hides the panel. isGeting ensures this closing sequence runs once per Init.
 */
using UnityEngine;
using System.Collections;

public class Panel_MenuUnLock : IPanel
{
	private Transform mMask;
	private UISprite mBg;
	private Transform mEff_mask;
	private Transform mEff_bg;
	private UISprite mMenuIcon;
	private UILabel mMenuName;
	private UILabel mMenuNote;
	BoxCollider mMask_box;

	/// <summary>
	/// Guards OnGetClick so a user click and the automatic DelayClose cannot both start the closing
	/// animation.
	/// </summary>
	private bool isGeting =false;
	private float DelayCloseTime = 2.0f;
	private int mLimitID;

	/// <summary>
	/// Must be called before the panel opens: it resets alphas, effects and icon placement left by
	/// the previous run, and fills the icon and texts from the "Limit" row.
	/// </summary>
	public void Init(int LimitID)
	{
		mLimitID = LimitID; 
		DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Limit", LimitID);

		mEff_bg.gameObject.SetActive(false);
		mEff_mask.gameObject.SetActive(false);
		mBg.alpha = 0f;
		mMenuIcon.alpha = 0f;
		mMenuName.alpha = 0f;
		mMenuNote.alpha = 0f;
		mMenuIcon.transform.localPosition = new Vector3(29f, 105f, 0);
		mMenuIcon.transform.localScale = Vector3.one;

		mMenuIcon.spriteName = data.GetString("icon");
		mMenuName.text = TEXT.LABEL(data.GetInt("label"));
		mMenuNote.text = TEXT.LABEL(data.GetInt("labelNote"));
		// The mask stays unclickable until Open_Delaytime finishes its fade-in.
		mMask_box.enabled = false;

		isGeting = false;

		// Makes sure the player info panel's function menu is showing, so the icon has a
		// destination to fly to.
		if(!UI.GetPanel<Panel_PlayerInfoSimple>().Function_IsMenuVisible())
		{
			UI.GetPanel<Panel_PlayerInfoSimple>().SetToggleFunction();
		}

		if (UI.GetPanel<Panel_PlayerInfoSimple>().Action_IsShowTime())
		{
			UI.GetPanel<Panel_PlayerInfoSimple>().ActionToggleClick();
		}
	}

	private void OnGetClick(GameObject go)
	{
		if (isGeting == true)
		{
			return;
		}
		isGeting = true;

		//开始动画
		SOUND.PlaySound ("Sound/system/wind");
		// Targets are offsets from the screen top reported by UIAdapterUtil, so the icon lands at
		// the same menu slot across screen sizes.
		float top = UIAdapterUtil.GetTop();
		int ID = mLimitID;
		switch(ID)
		{
		case 23:
		case 44:
		case 55:
		case 73:
		case 113:
			TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(-575f, top-65f, 0));
			TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.85f, 0.85f, 0.85f));
			break;

		case 11:
			TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(170, top-40, 0));
			TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			break;


		// 三顾茅庐
		case 59:
			// Some ids shift their destination depending on whether both the gift mount and the
			// gift pet have been obtained.
			if(PLAYER.GiftMountGot == PLAYER.GiftMountMode.Got && PLAYER.GiftPetGot == PLAYER.GiftMountMode.Got)
			{
				TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(310, top-113, 0));
				TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			}
			else
			{
				TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(240, top-113, 0));
				TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			}
			break;

		case 12:
			if(PLAYER.GiftMountGot == PLAYER.GiftMountMode.Got && PLAYER.GiftPetGot == PLAYER.GiftMountMode.Got)
			{
				TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(240, top-113, 0));
				TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			}
			else
			{
				// x轴为显示坐标，实际显示的方向与这里相反
				TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(170, top-113, 0));
				TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			}
			break;

		case 90:
			TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(100, top-40, 0));
			TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			break;


		case 91:
			TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(550, top-90, 0));
			TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.85f, 0.85f, 0.85f));
			break;

			//转生限时热卖
		case 89 :
			TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(-360, top-120, 0));
			TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.5f, 0.5f, 0.5f));
			break;

		case 110:
			TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(380, top-113, 0));
			TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			break;
		case 107:
			if(PLAYER.GiftMountGot == PLAYER.GiftMountMode.Got && PLAYER.GiftPetGot == PLAYER.GiftMountMode.Got)
			{
				TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(380, top-113, 0));
				TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			}
			else
			{
				TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(310, top-113, 0));
				TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			}
			break;

		case 20:
			if(PLAYER.GiftMountGot == PLAYER.GiftMountMode.Got && PLAYER.GiftPetGot == PLAYER.GiftMountMode.Got)
			{
				TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(380, top-113, 0));
				TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			}
			else
			{
				TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(310, top-113, 0));
				TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.55f, 0.55f, 0.55f));
			}
			break;
		case 72:
			TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(-575, top-65f, 0));
			TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.85f, 0.85f, 0.85f));
			break;

		default:
			TweenPosition.Begin(mMenuIcon.gameObject, 1f, new Vector3(-575f, top-65f, 0));
			TweenScale.Begin(mMenuIcon.gameObject, 0.8f, new Vector3(0.85f, 0.85f, 0.85f));
			break;
		}

		TweenAlpha.Begin(mBg.gameObject, 0.5f, 0f);
		TweenAlpha.Begin(mMenuName.gameObject, 0.5f, 0f);
		TweenAlpha.Begin(mMenuNote.gameObject, 0.5f, 0f);

		// Runs the rest of the closing sequence while the icon tween is still moving.
		StartCoroutine (Close ());
	}

	/// <summary>
	/// Timeline: after 0.2 s the mask effect hides. At 1.0 s the effect and sound play, the icon
	/// fades and the menu is refreshed. At 1.8 s the panel hides and guide triggers are rechecked.
	/// </summary>
	private IEnumerator Close()
	{
		yield return new WaitForSeconds(0.2f);
		mEff_mask.gameObject.SetActive(false);

		yield return new WaitForSeconds(0.8f);

		SOUND.PlaySound ("Sound/system/forge_sucess");
		GameObject eff = OBJ.CreateObject ("Effect/UI/effect/UI_effect/UI_effect_lianggejinengzuhe", mMenuIcon.transform, true);
		GameObject.Destroy (eff, 0.8f);

		TweenAlpha.Begin(mMenuIcon.gameObject, 0.5f, 0f);
		UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_Function();

		yield return new WaitForSeconds(0.8f);

		SetVisible (false);

		Singleton<GuideManager>.inst.CheckGuideTrigger (true);
	}

	/// <summary>
	/// Opening timeline after delaytime: the effects show and the background fades in. After 0.7 s
	/// more the icon and texts fade in with an effect. After another 0.5 s the mask becomes
	/// clickable and the two-second auto close starts.
	/// </summary>
	private IEnumerator Open_Delaytime(float delaytime)
	{
		yield return new WaitForSeconds (delaytime);

		// Removes the guide pointer if it points at the icon being announced.
		if (UI.GetPanel<Panel_PlayerInfoSimple>().GetGuideIcon() == mMenuIcon.spriteName)
		{
			UI.GetPanel<Panel_PlayerInfoSimple>().DestroyGuide();
		}
		mEff_bg.gameObject.SetActive (true);
		mEff_mask.gameObject.SetActive (true);

		TweenAlpha.Begin(mBg.transform.gameObject, 1f, 1f);

		yield return new WaitForSeconds(0.7f);

		GameObject eff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_skill_get", mMenuIcon.transform, true);
		SOUND.PlaySound("Sound/system/sys_equipreinforce_jihuo");
		GameObject.Destroy (eff, 1f);
		TweenAlpha.Begin (mMenuIcon.transform.gameObject, 0.5f, 1f);
		TweenAlpha.Begin(mMenuName.transform.gameObject, 0.5f, 1.0f);
		TweenAlpha.Begin(mMenuNote.transform.gameObject, 0.5f, 1f);

		yield return new WaitForSeconds(0.5f);
		mMask_box.enabled = true;

		//自动关闭
		StartCoroutine(DelayClose());

		// Ids 89, 91 and 12 also play a voice guide clip.
		if (mLimitID == 89)
		{
			SOUND.PlayGuideSound("Sound/guide/1060");
		}
		else if (mLimitID == 91)
		{
			SOUND.PlayGuideSound("Sound/guide/1080");
		}
		else if (mLimitID == 12)
		{
			SOUND.PlayGuideSound("Sound/guide/200");
		}
	}

	protected override void OnOpen()
	{
		StartCoroutine(Open_Delaytime(0.8f));
	}
	
	protected override void OnAwake()
	{
		UI.AddPanel<Panel_MenuUnLock> (this);
		mMask = transform.FindChild("Sprite_Mask");
		mBg = transform.FindChild("Sprite_bg").GetComponent<UISprite>();
		mEff_bg = transform.FindChild("Sprite_bg/UI_effect_getskill");
		mEff_mask = transform.FindChild("Eff_Win");
		mMenuIcon = transform.FindChild("Sprite_MenuIcon").GetComponent<UISprite>();
		mMenuName = transform.FindChild("Label_MenuName").GetComponent<UILabel>();
		mMenuNote = transform.FindChild("Label_MenuNote").GetComponent<UILabel>();
		mMask_box = mMask.GetComponent<BoxCollider>();


		UIEventListener.Get(mMask.gameObject).onClick = OnGetClick;
	}

	/// <summary>
	/// Closes automatically after DelayCloseTime seconds unless a click has already started
	/// closing.
	/// </summary>
	IEnumerator DelayClose()
	{
		yield return new WaitForSeconds(DelayCloseTime);

		if (isGeting == false)
		{
			OnGetClick(null);
		}
	}
}
