/*
 * Builds a two-grid browser from data tables. On awake it adds one NPC entry for each "NPC" row
 * whose scName is "NPC_SubQuest()", and names each entry's GameObject after that row's job value.
 * Clicking an entry highlights it and passes that name to ShowQuestList, which treats it as the
 * name of another data list and rebuilds the quest grid from its rows. Enabling the panel resets
 * every highlight and empties the quest grid, so it always opens with no NPC selected.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using DataProperty;
using System;


public class Panel_NPCHistory : IPanel {
	public UIGrid qustListGrid;
	public UIGrid npcListGrid;
	public ListItem_NPCHistory historyPrefab;
	public ListItem_NPCQuest questPrefab;

	protected override void OnAwake ()
	{
		UI.AddPanel<Panel_NPCHistory>(this);

		DataList dataList = DataListManager.inst.GetDataList("NPC");
		foreach(var KVP in dataList)
		{
			Data data = KVP.Value;
			if(data == null)
				continue;
			if(data.GetString("scName") == "NPC_SubQuest()")
			{
				GameObject go = NGUITools.AddChild(npcListGrid.gameObject, historyPrefab.gameObject);
				go.GetComponent<ListItem_NPCHistory>().npcName.text = data.GetString("NpcName");
				go.GetComponent<ListItem_NPCHistory>().npcIcon.spriteName = "portrait_" + data.GetString("type").ToLower();
				go.GetComponent<ListItem_NPCHistory>().icon.spriteName = data.GetString("Icon");
				// The job string is the key for the quest list: OnBtnClick reads go.name, and
				// ShowQuestList looks up a data list with exactly that name.
				go.name = data.GetString("job");
				UIEventListener.Get(go.gameObject).onClick = OnBtnClick;
			}
		}
		npcListGrid.Reposition();
	}

	void OnEnable()
	{
		ZALVEROUtil.ForEach<ListItem_NPCHistory>(npcListGrid.GetComponentsInChildren<ListItem_NPCHistory>(), 
		                                    btn => { 
			btn.spriteBG.spriteName = "img_ranking_bar_1"; 
		});

		ZALVEROUtil.ForEach<ListItem_NPCQuest>(qustListGrid.transform.GetComponentsInChildren<ListItem_NPCQuest>(), 
		                                     go => 
		                                     { 
			DestroyImmediate(go.gameObject); 
		});
	}

	void OnBtnClick(GameObject go)
	{
		ZALVEROUtil.ForEach<ListItem_NPCHistory>(npcListGrid.GetComponentsInChildren<ListItem_NPCHistory>(), 
		                                    btn => { 
			btn.spriteBG.spriteName = "img_ranking_bar_1"; 
		});

		// Resetting every entry first and then marking only the clicked one leaves a single NPC
		// highlighted.
		go.GetComponent<ListItem_NPCHistory>().spriteBG.spriteName = "img_ranking_bar_2";

		ShowQuestList(go.name);
	}

	void ShowQuestList(string npcName)
	{
		// Old rows are destroyed immediately rather than at frame end, so the Reposition below
		// lays out only the rows added in this call.
		ZALVEROUtil.ForEach<ListItem_NPCQuest>(qustListGrid.transform.GetComponentsInChildren<ListItem_NPCQuest>(),
		                                   go =>
		{ 
			DestroyImmediate(go.gameObject); 
		});
		
		
		DataList dataList = DataListManager.inst.GetDataList(npcName);
		foreach(var KVP in dataList)
		{
			Data data = KVP.Value;
			if(data == null)
				continue;

			GameObject go = NGUITools.AddChild(qustListGrid.gameObject, questPrefab.gameObject);
			go.GetComponent<ListItem_NPCQuest>().questName.text = data.GetString("QuestName");
			string sec = TEXT.LABEL("oclock");
			go.GetComponent<ListItem_NPCQuest>().startTime.text = data.GetInt("StartTime").ToString() + sec;
			go.GetComponent<ListItem_NPCQuest>().endTime.text = data.GetInt("EndTime").ToString() + sec;
			// The item text joins the Card row named by QuestCard with the required count, e.g. an
			// ItemName of Herb and a QuestItemCount of 3 give "Herb X 3".
			go.GetComponent<ListItem_NPCQuest>().questItem.text = DataListManager.inst.GetData("Card", data.GetInt("QuestCard")).GetString("ItemName") + " X " + data.GetInt("QuestItemCount").ToString();
			go.GetComponent<ListItem_NPCQuest>().rewardGold.text = data.GetInt("RewardGold").ToString();
			go.GetComponent<ListItem_NPCQuest>().rewardEXP.text = data.GetInt("RewardEXP").ToString();
			// A RewardCard of 0 means no card, so the label is set empty instead of looking up
			// card 0.
			if(data.GetInt("RewardCard") != 0)
			{
				go.GetComponent<ListItem_NPCQuest>().rewardCard.text = DataListManager.inst.GetData("Card", data.GetInt("RewardCard")).GetString("ItemName");
			}
			else
			{
				go.GetComponent<ListItem_NPCQuest>().rewardCard.text = string.Empty;
			}
		}
		
		qustListGrid.Reposition();
	}
}
