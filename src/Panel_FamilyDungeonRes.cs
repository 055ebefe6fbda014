/*
 * Shows the player's result after a family dungeon run: the deathTime value, damage figures, rank
 * in the family, the top damage and a 3D preview of the player's character. Init fills the labels
 * and then builds the preview under the MainModel child found in OnAwake. A coroutine defers the
 * preview's animation cross-fade to the end of the frame. Closing invokes OnFinish, when one is
 * set, before hiding the panel. InitReward and ClearGrid turn reward entries into item icons in a
 * grid.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using DataProperty;
using Share;

public class Panel_FamilyDungeonRes : IPanel
{
    public delegate void FinishEvent();

    Dictionary<string, UILabel> mLabels;

    GameObject characterObj;
    Transform mainModel;

    /// <summary>
    /// Optional callback that the close button runs before the panel hides.
    /// </summary>
    public FinishEvent OnFinish;

    public void Init(int deathTime, ulong damageValue, ulong totalDamage, Boolean isMaxGrade, int rankInFamily, int level, string title, int No1Damage, string name, Util.CampType camp, int[] infoId)
    {
        mLabels["Title"].text = TEXT.LABEL("FamilyDungeonResTitle");
        mLabels["DeathTimeValue"].text = deathTime.ToString();
        mLabels["MyTotalDamageValue"].text = UI.CoinFormat(totalDamage);
        mLabels["FamilyRank"].text = string.Format(TEXT.LABEL("RankInFamilyDungeon"), rankInFamily);

        mLabels["MyDamageValue"].text = damageValue.ToString();

        if (isMaxGrade)
        {
            mLabels["Congratulation"].gameObject.SetActive(true);
            mLabels["Congratulation"].text = TEXT.LABEL("FamilyRewardGradeMax");
        }
        else
        {
            mLabels["Congratulation"].gameObject.SetActive(false);
        }

        // At the top grade the current-top line is blanked and the congratulation text is shown
        // instead.
        mLabels["CurrentTop"].text = isMaxGrade ? string.Empty : string.Format(TEXT.LABEL("FamilyDungeonCurTop"), No1Damage);
        // For example, level 12 with title T gives "Lv12  T", with two spaces before the title.
        mLabels["Level"].text = "Lv"+level.ToString() + "  " + title;
        mLabels["Name"].text = name;
        
        mLabels["OnceDamageValue"].text = UI.CoinFormat(No1Damage);
        CreateCharacter(infoId);
    }

    /// <summary>
    /// Writes zeros into entries 3, 4 and 8 of infoId, which changes the caller's array too. It
    /// then builds the preview under mainModel at scale 260 and removes its BoxCollider. The
    /// animator gets an override controller based on the loaded PVP controller before the
    /// cross-fade is started.
    /// </summary>
    private void CreateCharacter(int[] infoId)
    {
        infoId[3] = infoId[4] = infoId[8] = 0;
        characterObj = ZooUtil.MakePreviewCharacter(PLAYER.CurrentActorInfo.jobID, infoId, mainModel);
        characterObj.transform.localPosition = new Vector3(0f, -108.52f, 0f);
        characterObj.transform.localScale = Vector3.one * 260f;
        // DestroyImmediate removes the collider at once instead of at the end of the frame.
        GameObject.DestroyImmediate(characterObj.GetComponent<BoxCollider>());

        Animator actorAnimator = characterObj.GetComponentInChildren<Animator>();
        AnimatorOverrideController overrideController = new AnimatorOverrideController();
        overrideController.runtimeAnimatorController = Singleton<ResManager>.inst.ResLoad("Character/BaseAnimator/PVP Animator Controller", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
        actorAnimator.runtimeAnimatorController = overrideController;
        string stateName = string.Empty;

        StartCoroutine(DoAnim(actorAnimator, stateName));

    }

    IEnumerator DoAnim(Animator actorAnimator, string stateName)
    {
        // The cross-fade waits for the end of the frame in which CreateCharacter assigned the new
        // controller.
        yield return new WaitForEndOfFrame();
        actorAnimator.CrossFade(stateName, 0.03f);
    }

    /// <summary>
    /// Rebuilds the grid from scratch. Each reward ID containing JOB gets the job item ID in its
    /// place, padded to two digits, and the replaced ID is written back into the list entry. For
    /// example, job item ID 7 turns "JOB5" into "075", which is below 1000 and so is shown with its
    /// count. IDs above 40000000 and below 50000000 are pets; all others are cards.
    /// </summary>
    private void InitReward(List<PLAYER.RewardInfo> rewardList, Transform grid)
    {
        ClearGrid(grid);
        for (int i = 0; i < rewardList.Count; i++)
        {
            ListItem_ItemNew ii = UI.CreateListItem<ListItem_ItemNew>(grid);

            int ID = 0;
            if (rewardList[i].ID.Contains("JOB"))
            {
                string tmpStr = string.Empty;
                int jid = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (jid < 10)
                    tmpStr = "0" + jid ;
                else
                    tmpStr = jid.ToString();
                rewardList[i].ID = rewardList[i].ID.Replace("JOB", tmpStr);
            }
            // int.Parse throws on an ID that is not a whole number after the JOB replacement.
            ID = int.Parse(rewardList[i].ID);
            if (ID < 1000)
            {
                ii.Init(ID, ZALVEROUtil.ToInt(rewardList[i].Num));
            }
            else if (ID > 40000000 && ID <50000000)
            {
                Data data = DataListManager.inst.GetData("Pet", ID);

                PetInfo info = new PetInfo(data);
                ii.Init(info, 0);
                ii.EnableDrag();
                // A pet reward with a count of "0" or no count is shown and stored as 1.
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                ii.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
                ii.setEff(true);
            }
            else
            {
                Data data = DataListManager.inst.GetData("Card", ID);

                CardInfo info = new CardInfo(data);
                ii.Init(info);
                ii.EnableDrag();
                ii.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
                // Cards of type 4 or quality above 5 get setEff(false); other cards get no setEff
                // call.
                if (info.Type == 4 || info.Quality > 5)
                {
                    ii.setEff(false);
                }
            }
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void ClearGrid(Transform grid)
    {
        // Removes child 0 each pass because DestroyImmediate detaches it at once, so the loop ends
        // when the grid is empty.
        while (grid.childCount > 0)
        {
            GameObject.DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyDungeonRes>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mainModel = transform.Find("MainModel"); 
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = OnCloseBtnClick;
    }

    void OnCloseBtnClick(GameObject go)
    {
        if (OnFinish != null)
        {
            OnFinish();
        }
        SetVisible(false);
    }
}
