/*
 * Reward panel that shows the experience and gold gained in PVE and lists the reward items in a
 * scroll grid. Init sorts the rewards and reuses the grid's existing rows before creating new
 * ones. Each row is filled as a plain item, a pet card or a card, depending on the numeric item
 * ID, and leftover rows are then hidden before the table is repositioned. OnAwake caches the
 * labels, sprites and grid, so Init cannot run before the panel has awoken. On each open the panel
 * slides in from above, and the scroll view's panel is kept two depth steps above this one.
 */
using Share;
using System.Collections.Generic;
using DataProperty;
using UnityEngine;


public class Panel_PVEReward : IPanel
{
	Dictionary <string, UILabel> mLabels;
	Dictionary <string, UISprite> mSprites;
	
	Transform		grid;
	
	int eventType;
	int curTreasureCnt;
	
	
	CardInfo item;

    public void Init( List<PLAYER.RewardInfo> rewardList, int exp, int gold )
    {

        mLabels["Exp"].text = string.Format(TEXT.LABEL("GotExp"), exp);

        // A gold amount of zero blanks the label instead of showing a zero gain.
        mLabels["Gold"].text = gold != 0 ? string.Format(TEXT.LABEL("GotGold"), gold) : string.Empty;

        // Rewards with no Card data sort last, then higher Quality comes first, then lower ID. For
        // example, qualities 5 and 3 put the 5 first, and two quality-4 cards with IDs 100 and 200
        // put 100 first.
        rewardList.Sort((PLAYER.RewardInfo reward1, PLAYER.RewardInfo reward2) =>
        {
            Data data_1 = DataListManager.inst.GetData("Card", reward1.ID);
            Data data_2 = DataListManager.inst.GetData("Card", reward2.ID);

            if (null == data_1){
                return null == data_2 ? 0 : 1;
            }
            if (null == data_2){
                return -1;
            }

            int quality_1 = data_1.GetInt("Quality");
            int quality_2 = data_2.GetInt("Quality");

            if (quality_1 < quality_2){
                return 1;
            }
            if (quality_1 > quality_2){
                return -1;
            }

            //품질이 같으면 itemid를 비교한다.
            if (data_1.ID < data_2.ID){
                return -1;
            }
            if (data_1.ID > data_2.ID){
                return 1;
            }

            return 0;
        });

        // Existing grid children are reused by index, so new list items are created only for
        // rewards beyond the current child count.
        int count = grid.transform.childCount;
        for (int i = 0; i < rewardList.Count; ++i)
        {
            PLAYER.RewardInfo reward = rewardList[i];
            ListItem_ItemNew item;
            if (i < count)
            {
                item = grid.transform.GetChild(i).GetComponent<ListItem_ItemNew>();
                item.gameObject.SetActive(true);
            }
            else
            {
                item = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero, null, null);
            }

            item.inPackage = false;

            // A JOB placeholder in the ID is replaced by the current actor's JobItemId padded to
            // two digits: 7 becomes "07" and 12 stays "12".
            if (reward.ID.Contains("JOB"))
            {
                string sJobItemID = string.Empty;

                int jobItemID = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (jobItemID < 10)
                {
                    sJobItemID = "0" + jobItemID;
                }
                else
                {
                    sJobItemID = jobItemID.ToString();
                }

                reward.ID = reward.ID.Replace("JOB", sJobItemID);
            }

            // int.Parse throws a FormatException if the ID is still not a whole number after the
            // substitution.
            int itemID = int.Parse(reward.ID);
            // IDs below 1000 go to the numeric Init together with their count. IDs strictly
            // between 40000000 and 50000000 are built as pets, and all others are looked up in the
            // Card table.
            if (itemID < 1000)
            {
                 item.Init(itemID, reward.Num.ToInt(), true);
            }
            else if (40000000 < itemID && itemID < 50000000)
            {
                // 펫 카드.
                Data data = DataListManager.inst.GetData("Pet", itemID);
                PetInfo info = new PetInfo(data);
                item.Init(info);
                item.EnableDrag();
                // A pet reward whose count is missing or "0" is shown with a count of 1.
                if (reward.Num == "0" || string.IsNullOrEmpty(reward.Num))
                {
                    reward.Num = "1";
                }
                item.SetCount(reward.Num.ToInt());
            }
            else
            {
                Data data = DataListManager.inst.GetData("Card", itemID);
                CardInfo info = new CardInfo(data);
                item.Init(info, false, false, true);
                item.EnableDrag();
                item.SetCount(reward.Num.ToInt());
            }
        }

        // Rows left over from a longer earlier list are hidden rather than destroyed, so a later
        // Init can reuse them.
        for (int i = rewardList.Count; i < count; ++i)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }

        grid.GetComponent<UITable>().Reposition();
    }
    
    
    protected override void OnAwake()
	{
		
		UI.AddPanel <Panel_PVEReward>(this); 
		mLabels = UI.GetUIElement <UILabel>(transform);
		mSprites = UI.GetUIElement <UISprite>(transform);
		
		grid = transform.Find("ScrollView/Grid");
		
		UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
		

	}

	protected override void OnOpen()
	{
		SOUND.PlaySound("Sound/system/sys_equipreinforce_jinjie");
		// The panel starts 520 units above its place and tweens to the origin in 0.2 seconds on
		// every open.
		transform.localPosition = new Vector2(0.0f, 520f);
		TweenPosition.Begin(gameObject, 0.2f, new Vector2(0, 0));
		
		grid.GetComponent<UITable>().Reposition();
	}

	protected override void OnSetDepth()
    {
        // The scroll view's own UIPanel is set two depth steps above this panel, so the reward
        // items draw over the panel's background.
        grid.parent.GetComponent<UIPanel> ().depth = base.GetComponent<UIPanel> ().depth + 2;
    }


	void OnCloseClick(GameObject go)
	{
	    SetVisible(false);
    }
}
