/*
 * One row in the quest tracker, used in two modes. OnInit(Quest) fills in the name, the completion
 * mark and an objective line. OnInit(tips, icon) turns the row into a tip item by hiding the
 * Normal child and showing the Text label and sprite. On a click, an enabled Text label marks a
 * tip row, which opens the panel matching its icon; a quest row makes its quest the current one
 * and marks it pressed.
 */
using System.Collections;

using UnityEngine;
using DataProperty;
using System.Collections.Generic;
using Message.Server.Game.Protocol;

public class Widget_QuestItem : MonoBehaviour
{
	public Quest quest;

	private Dictionary<string, UILabel> mLabels;
	private Dictionary<string, UISprite> mSprites;
    public string m_icon;
	#region get data

    public void OnInit(Quest quest)
    {
        this.quest = quest;

        mLabels["mainlabel1"].text = quest.Name;
        mSprites["maincomplete"].enabled = quest.IsComplete;
        string ptt1 = quest.data.GetString("prog_type1");
        // KILL, COLLECT and ACTIVITY quests show progress as (current/total) until complete. Other
        // types show only the objective, and complete quests show the completion text.
        if (ptt1 == "KILL" || ptt1 == "COLLECT")
        {
            if (quest.IsComplete)
            {
                mLabels["mainlabel2"].text = quest.Complete;
            }
            else
            {
                mLabels["mainlabel2"].text = quest.Objective + COLOR.NRed + "(" + quest.CurCount + "/" + quest.TotalCnt + ")" + COLOR.NEnd;
            }
        }
        else
        {
            if (quest.IsComplete)
            {
                mLabels["mainlabel2"].text = quest.Complete;
            }
            else
            {
                if (ptt1 == "ACTIVITY")
                {
                    mLabels["mainlabel2"].text = quest.Objective + COLOR.NRed + "(" + quest.CurCount + "/" + quest.TotalCnt + ")" + COLOR.NEnd;
                }
                else
                {
                    mLabels["mainlabel2"].text = quest.Objective;
                }
            }
        }
    }

    /// <summary>
    /// The tip icon name is kept in m_icon, which both the click switch and Widget_Quest.GuideIcon
    /// read.
    /// </summary>
    public void OnInit(string tips, string icon)
    {
        m_icon = icon;
        transform.Find("Normal").gameObject.SetActive(false);
        mLabels["Text"].text = tips;
        mLabels["Text"].enabled = true;
        mSprites["Text"].spriteName = m_icon;
        mSprites["Text"].enabled = true;
        UISprite bg = GetComponent<UISprite>();
        bg.spriteName = "quest_bg_01";
    }

    /// <summary>
    /// Slides back to x -270 over 0.2 seconds, the same length as the coroutine's wait before the
    /// object is destroyed.
    /// </summary>
    public void DetroyClose() 
    {
        TweenPosition.Begin(gameObject, 0.2f, new Vector3(-270, -60, 0));
        StartCoroutine(Detroy_delay());
        
    }

    private IEnumerator Detroy_delay() 
    {
        yield return new WaitForSeconds(0.2f);
        Destroy(gameObject);
    }

	#endregion

    #region vars
    /// <summary>
    /// Both OnInit overloads index these maps, so they must be filled first. Assigning onClick with
    /// = replaces any earlier handler, and handlers added later with += still run.
    /// </summary>
    void Awake()
	{
		mLabels = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform);

		UIEventListener.Get(gameObject).onClick = OnQuestClick;
	}
	
	private void OnQuestClick(GameObject go)
	{	

		if(mLabels["Text"].enabled)
		{

			// Unmatched icon names do nothing. The pet and mount icons open the preview panel with
			// fixed IDs; the job and camp icons play a click sound and open their panels.
			switch (m_icon)
			{
				case "activity_btn_pet":
					Panel_PetPreviewNew pet = UI.GetPanel<Panel_PetPreviewNew>();
					pet.Init(new PetInfoNew(40012101, 1, 1), false, false, true);
					pet.SetVisible(true, false);
					break;
				case "activity_btn_job":
					SOUND.PlaySound(SOUND_PATH.BtnClick1);		//音效
					Panel_JobChangingNew job = UI.GetPanel<Panel_JobChangingNew>();
					job.SetVisible(true, false);
					break;
				case "activity_btn_camp":
					SOUND.PlaySound(SOUND_PATH.BtnClick1);		//音效
					Panel_CampSelect camp = UI.GetPanel<Panel_CampSelect>();
					camp.Init(true);
					camp.SetVisible(true, false);
					break;
				case "activity_btn_mount":
					Panel_PetPreviewNew mount = UI.GetPanel<Panel_PetPreviewNew>();
					mount.Init(new PetInfoNew(50027099, 1, 1), false, false, true);  //坐骑
					mount.SetVisible(true, false);
					break;
			}
		}
		else
		{
			PLAYER.curQuestInfo = quest;
			PLAYER.curQuestInfo.Pressed = true;
		}

	}


	#endregion

	public void OnInvalidate()
	{
	}

}
