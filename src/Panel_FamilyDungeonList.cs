/*
 * Shows the family dungeon damage board: up to three names and damages from each of two rank
 * lists, a current count and the player's own damage. UpdateInfo fills the slots keyed 10 to 12
 * from rankListHis and 20 to 22 from rankList, and SetDamage sets the camp icon, name and
 * formatted damage of one slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_FamilyDungeonList : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyDungeonList>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        // Places the panel 380 units left of center and 425 units below the top of the root panel.
        SetShowPosition(new Vector2(-380, GetTop(UI.GetRootPanel()).y - 425));
    }

    /// <summary>
    /// A missing rank entry only hides its name label; its camp sprite and damage label keep what
    /// they showed before. For example, a history list of one entry fills slot 10 and hides labels
    /// 11 and 12.
    /// </summary>
    public void UpdateInfo(int campId, 
                            List<FamilyDungeonManager.DamageInfo> rankListHis, 
                            List<FamilyDungeonManager.DamageInfo> rankList, 
                            int curCount, ulong myDamage)
    {
        if (rankListHis.Count > 0)
        {
            SetDamage(mSprites["Camp10"], mLabels["10"], mLabels["Damage10"], campId, rankListHis[0].Name, rankListHis[0].Damage);
        }
        else
        {
            mLabels["10"].gameObject.SetActive(false);
        }

        if (rankListHis.Count > 1)
        {
            SetDamage(mSprites["Camp11"], mLabels["11"], mLabels["Damage11"], campId, rankListHis[1].Name, rankListHis[1].Damage);
        }
        else
        {
            mLabels["11"].gameObject.SetActive(false);
        }

        if (rankListHis.Count > 2)
        {
            SetDamage(mSprites["Camp12"], mLabels["12"], mLabels["Damage12"], campId, rankListHis[2].Name, rankListHis[2].Damage);
        }
        else
        {
            mLabels["12"].gameObject.SetActive(false);
        }

        if (rankList.Count > 0)
        {
            SetDamage(mSprites["Camp20"], mLabels["20"], mLabels["Damage20"], campId, rankList[0].Name, rankList[0].Damage);
        }
        else
        {
            mLabels["20"].gameObject.SetActive(false);
        }

        if (rankList.Count > 1)
        {
            SetDamage(mSprites["Camp21"], mLabels["21"], mLabels["Damage21"], campId, rankList[1].Name, rankList[1].Damage);
        }
        else
        {
            mLabels["21"].gameObject.SetActive(false);
        }

        if (rankList.Count > 2)
        {
            SetDamage(mSprites["Camp22"], mLabels["22"], mLabels["Damage22"], campId, rankList[2].Name, rankList[2].Damage);
        }
        else
        {
            mLabels["22"].gameObject.SetActive(false);
        }

        mLabels["CurCount"].text = curCount.ToString();

        // Own damage is shown as a plain number, while ranked damages go through UI.CoinFormat.
        mLabels["MyDamage"].text = myDamage.ToString();
    }

	private void SetDamage(UISprite campSprite, UILabel nameLabel, UILabel damageLabel, int camp, string name, ulong damage)
	{
		// Reactivates the name label, which UpdateInfo may have hidden on an earlier call with a
		// shorter list.
		nameLabel.gameObject.SetActive(true);

		string campName = string.Empty;
		// Any camp other than CAMP_ONE or CAMP_TWO sets an empty sprite name.
		if (camp == (int)Util.CampType.CAMP_ONE)
		{
			campName = "camp1";
		}
		else if (camp == (int)Util.CampType.CAMP_TWO)
		{
			campName = "camp2";
		}
		else
		{
			campName = string.Empty;
		}
		campSprite.spriteName = campName;
		nameLabel.text = name;
		damageLabel.text = UI.CoinFormat(damage);
	}
		
}
