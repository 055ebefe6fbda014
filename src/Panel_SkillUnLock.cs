/*
 * Plays the skill unlock popup: the panel fades in the skill icon, name and description, waits for
 * a click or a timeout, then animates the icon out and hides itself. OnAwake finds the child
 * widgets, Init fills them from a SkillInfo and resets them to invisible, and OnOpen starts the
 * reveal coroutine. When the reveal ends, the mask becomes clickable and DelayClose starts; a
 * click or the timeout runs OnGetClick, which starts Close. Close refreshes the player's skill
 * lock state and marks the Level, Gold and Card red events as changed before hiding the panel.
 */
using UnityEngine;
using System.Collections;
using Share;

public class Panel_SkillUnLock : IPanel
{
	private Transform mMask;
	private UILabel mSkillName;         //技能名称
    private UILabel mSkillNote;         //技能描述
	private UISprite mBg;
	private Transform mEff_mask;
	private Transform mEff_bg;
	private UISprite mSkillIcon;

	/// <summary>
	/// Click target on the mask. It is disabled until the reveal finishes and disabled again as
	/// soon as the close starts, so a click and the timeout never both start the close.
	/// </summary>
	private BoxCollider mMask_box;

	/// <summary>
	/// Set by OnGetClick and cleared by Init. DelayClose reads it to skip the automatic close when
	/// the player has already clicked.
	/// </summary>
	private bool isGeting = false;

	/// <summary>
	/// Seconds between the mask becoming clickable and the close starting without a click.
	/// </summary>
	private float DelayCloseTime = 2.0f;

	/// <summary>
	/// Needs the fields found in OnAwake. It sets every alpha to 0 and moves the icon back to its
	/// start position, because OnGetClick tweens the icon away and the fades in Open_Delaytime
	/// assume they start from transparent.
	/// </summary>
	public void	Init(Share.SkillInfo skillinfo)
	{
		info = skillinfo;

		mEff_bg.gameObject.SetActive (false);
		mEff_mask.gameObject.SetActive (false);
		mBg.alpha = 0;
		mSkillIcon.alpha = 0;
		mSkillName.alpha = 0;
		mSkillNote.alpha = 0;

		mSkillIcon.transform.localPosition = new Vector3(29,80,0);
		UI.UpdateItemIconSprite(mSkillIcon, info.AtlasName, info.icon);
		mSkillName.text = "[b]"+info.skillName+"[/b]";
		mSkillNote.text = info.Note;

		mMask_box.enabled = false;
		isGeting = false;
	}

	void OnGetClick(GameObject go)
	{
		isGeting = true;
		mMask_box.enabled = false;

		// Ultimate skills only fade out in place. Other skills fly to a slot and get a sound and a
		// burst effect later in Close.
		if (info.IsUltimate)
		{
			TweenAlpha.Begin(mSkillIcon.gameObject,0.5f,0);
		}
		else
		{
			SOUND.PlaySound("Sound/system/wind");

			// The fourth digit of the skill ID picks the target slot. For example, skillID 10230
			// gives "10230"[3] = "3", so the icon tweens to (455, bottom + 255). Any other digit
			// uses the same target as "1".
			string str = info.skillID.ToString().Substring(3, 1);

			// The bottom offset is added to each target Y so the icon lands relative to the screen
			// bottom, not a fixed height.
			float AdaptHeight = UIAdapterUtil.GetBottom();

			switch (str)
			{
				case "1":
					TweenPosition.Begin(mSkillIcon.gameObject, 1.0f, new Vector3(375, AdaptHeight+70, 0));
					TweenScale.Begin(mSkillIcon.gameObject, 0.8f, new Vector3(1.03f, 1.03f, 1.03f));
					break;
				case "2":
					TweenPosition.Begin(mSkillIcon.gameObject, 1.0f, new Vector3(380, AdaptHeight + 175, 0));
					TweenScale.Begin(mSkillIcon.gameObject, 0.8f, new Vector3(1.03f, 1.03f, 1.03f));
					break;
				case "3":
					TweenPosition.Begin(mSkillIcon.gameObject, 1.0f, new Vector3(455, AdaptHeight + 255, 0));
					TweenScale.Begin(mSkillIcon.gameObject, 0.8f, new Vector3(1.03f, 1.03f, 1.03f));
					break;
				case "4":
					TweenPosition.Begin(mSkillIcon.gameObject, 1.0f, new Vector3(570, AdaptHeight + 260, 0));
					TweenScale.Begin(mSkillIcon.gameObject, 0.8f, new Vector3(1.03f, 1.03f, 1.03f));
					break;
				default:
					TweenPosition.Begin(mSkillIcon.gameObject, 1.0f, new Vector3(375, AdaptHeight + 70, 0));
					TweenScale.Begin(mSkillIcon.gameObject, 0.8f, new Vector3(1.03f, 1.03f, 1.03f));
					break;

			}
		}
		TweenAlpha.Begin(mBg.gameObject, 0.5f, 0);
		TweenAlpha.Begin(mSkillName.gameObject, 0.5f, 0);
        TweenAlpha.Begin(mSkillNote.gameObject, 0.5f, 0);
		StartCoroutine(Close());

	}

	/// <summary>
	/// Timeline: the mask effect is hidden after 0.2 s, the effect for non-ultimate skills plays at
	/// 1.0 s, the skill state is updated at 2.0 s, and the panel hides at 2.2 s.
	/// </summary>
	IEnumerator Close()
	{
		yield return new WaitForSeconds(0.2f);

		mEff_mask.gameObject.SetActive (false);
		yield return new WaitForSeconds(0.8f);

		if (!info.IsUltimate)
		{
			SOUND.PlaySound("Sound/system/forge_sucess");

			GameObject eff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_lianggejinengzuhe", mSkillIcon.transform);
			int layer = LayerMask.NameToLayer("Guide");
			ZooUtil.ChangeLayersRecursively(eff.transform, layer);
			Object.Destroy(eff, 0.8f);
		}

		yield return new WaitForSeconds(1);

		// The skill lock state is updated only after the animation, so the change becomes visible
		// once the icon has reached its slot.
		PLAYER.UpdateBasicSkillLockStatus(PLAYER.CurrentActorInfo.level, 0);

		// 全部打开
		Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Level].Changed = true;
		Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gold].Changed = true;
		Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Card].Changed = true;
		yield return new WaitForSeconds(0.2f);
		SetVisible(false);

	}

	/// <summary>
	/// With the 0.8 s delay from OnOpen, the steps run at 0.8 s (background fades in), 1.5 s
	/// (effect and icon), 2.1 s (text) and 2.6 s (mask becomes clickable).
	/// </summary>
	IEnumerator Open_Delaytime(float delaytime)
	{
		yield return new WaitForSeconds(delaytime);

		mEff_bg.gameObject.SetActive (true);
		mEff_mask.gameObject.SetActive (true);
		
		TweenAlpha.Begin(mBg.transform.gameObject, 1,1);
		yield return new WaitForSeconds(0.7f);
		GameObject eff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_skill_get", mSkillIcon.transform);
		SOUND.PlaySound("Sound/system/sys_equipreinforce_jihuo");

		Destroy(eff,1);

		TweenAlpha.Begin(mSkillIcon.transform.gameObject, 0.5f,1);
		yield return new WaitForSeconds(0.6f);

		TweenAlpha.Begin(mSkillName.transform.gameObject, 0.5f,1);
        TweenAlpha.Begin(mSkillNote.transform.gameObject, 0.5f,1);
		yield return new WaitForSeconds(0.5f);
		// Clicks are accepted only after everything is visible, and the countdown to the automatic
		// close starts from this point.
		mMask_box.enabled = true;
		StartCoroutine(DelayClose());
	}

	protected override void OnOpen ()
	{
		StartCoroutine(Open_Delaytime(0.8f));
	}

	protected override void OnAwake ()
	{
		UI.AddPanel<Panel_SkillUnLock>(this);
		mMask = transform.FindChild("Sprite_Mask");
		mBg = transform.FindChild("Sprite_bg").GetComponent<UISprite>();
		mEff_bg = transform.FindChild("Sprite_bg/UI_effect_getskill");
		mEff_mask = transform.FindChild("Eff_Win");
		mSkillIcon = transform.FindChild("Sprite_SkillIcon").GetComponent<UISprite>();
		mSkillName = transform.FindChild("Label_SkillName").GetComponent<UILabel>();
		mSkillNote = transform.FindChild("Label_SkillNote").GetComponent<UILabel>();
		mMask_box = mMask.GetComponent<BoxCollider>();
		UIEventListener.Get(mMask.gameObject).onClick = OnGetClick;
	}

	/// <summary>
	/// A null argument stands in for the clicked object. OnGetClick does not read it.
	/// </summary>
	IEnumerator DelayClose()
	{
		yield return new WaitForSeconds(DelayCloseTime);
		if (!isGeting)
			OnGetClick(null);
	}

	
	private Share.SkillInfo info;
}
