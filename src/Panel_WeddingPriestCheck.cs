/*
 * Shows the marriage registration dialog. The partner is the other member of the player's team,
 * and the wedding time is read from WeddingManager.inst.weddingTime, which the panel shares with
 * the manager. UpdatePanel refreshes both labels when the panel is invalidated. The date button
 * only calls WeddingManager.inst.GetWeddingTime. Every exit through Close clears the shared time,
 * so a new dialog starts without one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Panel_WeddingPriestCheck : IPanel
{
	Dictionary<string, UILabel> mLabels = null;
	Dictionary<string, UISprite> mSprites = null;
	UITexture npcTexture = null;

	protected override void OnAwake()
	{
		UI.AddPanel<Panel_WeddingPriestCheck>(this);
		mLabels = UI.GetUIElement<UILabel>(this.transform);
		mSprites = UI.GetUIElement<UISprite>(this.transform);

		npcTexture = transform.Find("Texture").GetComponent<UITexture>();
		npcTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/npc_lihui/MuShi_b", typeof(Material)) as Material;

		UIEventListener.Get(mSprites["Registry"].gameObject).onClick = OnClickRegistry;
		UIEventListener.Get(mSprites["ChooseDate"].gameObject).onClick = OnClickChooseDate;
		UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnClickClose;
	}

	protected override void OnOpen()
	{
	}

	protected override void OnInvalidate()
	{
		UpdatePanel();
	}

	public void UpdatePanel()
	{
		// 获得伴侣uid
		Team team = TeamManager.myTeam;
		TeamMember otherTeamMember = null;
		// A partner is looked up only when the member count is exactly one. Any other count leaves
		// otherTeamMember null, and the panel shows the empty-partner text.
		if(team.GetMemberCnt() == 1)
		{
			otherTeamMember = team.WeddingGetOtherTeamMember();
		}

		string weddingTime = WeddingManager.inst.weddingTime;
		mLabels["PartnerName"].text = (otherTeamMember == null) ? TEXT.LABEL("WeddingPartnerEmpty") : otherTeamMember.name;

		if(otherTeamMember != null)
		{
			mLabels["PartnerName"].text = otherTeamMember.name;
			// The time is split on colons, and its first two parts fill the hour and minute slots,
			// so "19:30" gives "19" and "30".
			mLabels["Time"].text = (weddingTime != string.Empty) ? string.Format(TEXT.LABEL("WeddingTimeListEntity"), 
				weddingTime.Split(':')[0], weddingTime.Split(':')[1]) : TEXT.LABEL("WeddingTimeEmpty");
		}
		else
		{
			mLabels["PartnerName"].text = TEXT.LABEL("WeddingPartnerEmpty");
			// Without a partner, any time chosen earlier is dropped, so a registry click then
			// takes the empty-time branch.
			WeddingManager.inst.weddingTime = string.Empty;
			mLabels["Time"].text = TEXT.LABEL("WeddingTimeEmpty");
		}
	}

	// 点击登记按钮
	public void OnClickRegistry(GameObject go)
	{
		SOUND.PlaySound(SOUND_PATH.BtnClick1);
		Team team = TeamManager.myTeam;
		// Branch order matters: a team of one with no time set falls through to the empty-time
		// message before the member-count checks.
		if(team.GetMemberCnt() == 1 && WeddingManager.inst.weddingTime != string.Empty)
		{
			TeamMember otherTeamMember = team.WeddingGetOtherTeamMember();

			// Same-gender pairs are refused only when the GayAllow config value is 0.
			if(WeddingManager.inst.CheckSameGender(otherTeamMember) && 
			   WeddingManager.inst.weddingConfig.GetInt("GayAllow") == 0)
			{
				UI.FloatingBox(TEXT.MESSAGE("LoverSameGender"), 100, default(Color));
			}
			else
			{
				WeddingManager.inst.GetMarriedRequest(otherTeamMember.uid, WeddingManager.inst.weddingTime);
			}
		}
		else if(WeddingManager.inst.weddingTime == string.Empty)
		{
			UI.FloatingBox(TEXT.MESSAGE("WeddingTimeChooseFail"), 100, default(Color));
		}
		else if(team.GetMemberCnt() == 0)
		{
			UI.FloatingBox(TEXT.MESSAGE("WeddingSinglePerson"), 100, default(Color));
		}
		else if(team.GetMemberCnt() > 1)
		{
			UI.FloatingBox(TEXT.MESSAGE("WeddingMoreThanTwo"), 100, default(Color));
		}

		// Runs after every branch, so the dialog closes and the shared time is cleared whether the
		// request was sent or refused.
		Close();
	}

	// 点击预约婚礼按钮
	public void OnClickChooseDate(GameObject go)
	{
		SOUND.PlaySound(SOUND_PATH.BtnClick1);
		WeddingManager.inst.GetWeddingTime();
	}

	private void OnClickClose(GameObject go)
	{
		SOUND.PlaySound(SOUND_PATH.BtnClick1);
		Close();
	}

	private void Close()
	{
		WeddingManager.inst.weddingTime = string.Empty;
		UI.RemovePanel<Panel_WeddingPriestCheck>(this);
		GameObject.Destroy(this.gameObject);
	}

}
