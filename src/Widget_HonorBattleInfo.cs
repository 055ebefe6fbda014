/*
 * Shows the top three entries of the honor battle ranking from HonorBattleManager in three child
 * rows. Awake stores each row's name label, score label, camp sprite and root object in an Info.
 * OnEnable then fills rows from RankInfos[0..2]. The public overload refreshes a single row by its
 * 1-based place. A row is shown only for an entry whose Name is not empty.
 */
using System;
using UnityEngine;
public class Widget_HonorBattleInfo : MonoBehaviour
{
    private  HonorBattleManager mManager;

    /// <summary>
    /// Each Info is created at field time, so Awake can fill it in before any update runs.
    /// </summary>
    Info mFir = new Info();
    Info mSec = new Info();
    Info mThird = new Info();

    void Awake()
    {
        Transform one = transform.FindChild("Fir");
        InitPlayerInfo(one,mFir);

        one = transform.FindChild("Sec");
        InitPlayerInfo(one,mSec);

        one = transform.FindChild("Third");
        InitPlayerInfo(one,mThird);

        // Set after the rows are cached; OnEnable and UpdatePlayerInfo read RankInfos through it.
        mManager = Singleton<HonorBattleManager>.inst;
    }
    void OnEnable()
    {
        // An empty ranking leaves the rows as they were; places without an entry are hidden.
        if (mManager == null || mManager.RankInfos.Count <= 0)
            return;

        UpdatePlayerInfo();
    }
    void InitPlayerInfo(Transform parent,Info info)
    {

        // FindChild returns null for a missing child, so each row needs Label_Name, Label_Score
        // and Sprite_Camp children or this line throws.
        info.Name = parent.FindChild("Label_Name").GetComponent<UILabel>();
        info.Score = parent.FindChild("Label_Score").GetComponent<UILabel>();
        info.Camp  = parent.FindChild("Sprite_Camp").GetComponent<UISprite>();
        info.Parent = parent.gameObject;
    }
    /// <summary>
    /// Expects RankInfos to hold at least one entry; index 0 is first place. Places without an
    /// entry are hidden.
    /// </summary>
    public void UpdatePlayerInfo()
    {
        UpdateSingleInfo(mFir,mManager.RankInfos[0]);
        if (mManager.RankInfos.Count > 1)
            UpdateSingleInfo(mSec,mManager.RankInfos[1]);
        else
            mSec.Parent.gameObject.SetActive(false);
        if (mManager.RankInfos.Count > 2)
            UpdateSingleInfo(mThird,mManager.RankInfos[2]);
        else
            mThird.Parent.gameObject.SetActive(false);
    }
    void UpdateSingleInfo(Info info,HonorBattleManager.RankInfo rank)
    {
        // A blank Name hides the row, so a placeholder entry is treated the same as no entry.
        if(rank.Name != string.Empty)
        {
            info.Parent.gameObject.SetActive(true);
            info.Name.text = rank.Name;
            // rank.Score is inserted into the localized HonorScore format string.
            info.Score.text = string.Format(TEXT.LABEL("HonorScore"),rank.Score);

            // Only Camp 1 and 2 pick a sprite; any other value keeps whatever sprite the row
            // showed before.
            if(rank.Camp == 1)
            {
                info.Camp.spriteName = "zylm";
            }
            else if(rank.Camp == 2)
            {
                info.Camp.spriteName = "hjwd";
            }

        }
        else
        {
            info.Parent.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Works like the private overload but picks the row by place: 1 is first, 2 second, 3 third.
    /// </summary>
    public void UpdateSingleInfo(HonorBattleManager.RankInfo rank,int index)
    {
        Info targetInfo = null;

        if(index == 1)
            targetInfo = mFir;
        else if(index == 2)
            targetInfo = mSec;
        else if(index == 3)
            targetInfo = mThird;

        if(rank.Name != string.Empty)
        {
            targetInfo.Parent.gameObject.SetActive(true);
            targetInfo.Name.text = rank.Name;
            targetInfo.Score.text = string.Format(TEXT.LABEL("HonorScore"),rank.Score);

            if(rank.Camp == 1)
            {
                targetInfo.Camp.spriteName = "zylm";
            }
            else if(rank.Camp == 2)
            {
                targetInfo.Camp.spriteName = "hjwd";
            }
        }
        else
        {
            targetInfo.Parent.gameObject.SetActive(false);
        }
    }
    private class Info
    {
        public  UILabel Name;
        public  UILabel Score;
        public  UISprite Camp;
        public  GameObject Parent;
    }
}
