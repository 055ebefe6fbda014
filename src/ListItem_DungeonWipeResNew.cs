/*
 * Displays one wipe-reward round and can fill its grid in two ways. OnAvalidate creates every
 * reward item at once, sets type and data for ITEM and PET rewards, and lets UIGrid lay them out.
 * Init writes the same labels but starts one CreateItem coroutine per reward, staggered by 0.25 s
 * after a start delay; each coroutine places its item by index, enables its animator and plays a
 * reward sound. Init returns the reward count, which is the number of items that will be created.
 * SetTouchMask shows or hides the TouchEvent sprite's object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ListItem_DungeonWipeResNew : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private Transform mGrid;
    private UIGrid iGrid;

    public int ID = 0;
    public string GOLD = string.Empty;
    public string EXP = string.Empty;
    public List<PLAYER.RewardInfo> IconList = new List<PLAYER.RewardInfo>();

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mGrid = transform.Find("ScrollView/Grid");
    }

    public void OnAvalidate()
    {
        // WIPEREWARD_TITLE is used as a format string here; ID 2 fills {0} with 3.
        mLabels["Title"].text = string.Format(TEXT.LABEL("WIPEREWARD_TITLE"), ID + 1);
        mLabels["Exp"].text = TEXT.LABEL("rewardEXP") + ":" + EXP;
        mLabels["Gold"].text = TEXT.LABEL("rewardGold") + ":" + GOLD;

        iGrid = mGrid.GetComponent<UIGrid>();
        for (int i = 0; i < IconList.Count; i++)
        {
            ListItem_DungeonItem item = UI.CreateListItem<ListItem_DungeonItem>(mGrid, Vector3.zero, null, "UI/ListItem/Dungeon/");
            item.Atlas = IconList[i].AtlasName;
            item.Icon = IconList[i].Icon;
            // Rewards of other types get no data and keep the MONSTER default; Num is copied for
            // every reward type in this path.
            if (IconList[i].Type == PLAYER.RewardInfo.RewardType.ITEM)
            {
                item.SetData(IconList[i].DataInfo);
                item.SetType(ListItem_DungeonItem.ItemType.ITEM);
            }
            else if (IconList[i].Type == PLAYER.RewardInfo.RewardType.PET)
            {
                item.SetData(IconList[i].DataInfo);
                item.SetType(ListItem_DungeonItem.ItemType.PET);
            }
            item.Num = IconList[i].Num;
            item.OnAvalidate();
        }

        iGrid.Reposition();
    }

    public int Init(float startDelay= 0.2f)
    {
        mLabels["Title"].text = string.Format(TEXT.LABEL("WIPEREWARD_TITLE"), ID + 1);
        mLabels["Exp"].text = TEXT.LABEL("rewardEXP") + ":" + EXP;
        mLabels["Gold"].text = TEXT.LABEL("rewardGold") + ":" + GOLD;

        for (int i = 0; i < IconList.Count; i++)
        {
            // Delays grow by 0.25 s per index: with the default 0.2 s start, items appear at 0.2,
            // 0.45 and 0.7 s, and so on.
            StartCoroutine(CreateItem( i * 0.25f + startDelay , i));
        }
        return IconList.Count;
    }

    /// <summary>
    /// IconList is read when the coroutine resumes, so changes made to the list during the delay
    /// affect what is created.
    /// </summary>
    IEnumerator CreateItem(float delayTime,int index)
    {
        yield return new WaitForSeconds(delayTime);
        ListItem_DungeonItem item = UI.CreateListItem<ListItem_DungeonItem>(mGrid, Vector3.zero, null, "UI/ListItem/Dungeon/");
        item.Atlas = IconList[index].AtlasName;
        item.Icon = IconList[index].Icon;
        // Items are placed by index, 100 units apart, because this path does not call
        // UIGrid.Reposition.
        item.transform.localPosition = new Vector3(index * 100,0,0);
        if (IconList[index].Type == PLAYER.RewardInfo.RewardType.ITEM)
        {
            item.SetData(IconList[index].DataInfo);
            item.SetType(ListItem_DungeonItem.ItemType.ITEM);
            // Unlike OnAvalidate, Num is copied only for ITEM and PET rewards here.
            item.Num = IconList[index].Num;
        }
        else if (IconList[index].Type == PLAYER.RewardInfo.RewardType.PET)
        {
            item.SetData(IconList[index].DataInfo);
            item.SetType(ListItem_DungeonItem.ItemType.PET);
            item.Num = IconList[index].Num;
        }
        // Passing true enables the item's animator as it appears, and the reward sound plays once
        // for each created item.
        item.OnAvalidate(true);
        SOUND.PlaySound(SOUND_PATH.GetReward_SaoDang);
    }

    public void SetTouchMask(bool enable)
    {
        mSprites["TouchEvent"].gameObject.SetActive(enable);
    }
}
