/*
 * A family member row. Init stores the member and UpdateInfo fills level, historical contribution,
 * name, online status, portrait and a role-styled job label, then applies offline styling. A click
 * opens the member operations panel, except on the viewer's own row.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using DataProperty;

public class ListItem_FamilyMem : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private UITexture mTexture;

    private FamilyMemberInfo mInfo;
    public FamilyMemberInfo Info { get { return mInfo; } }

    private const string TopNameBg = "kuang_top";
    private const string SecNameBg = "kuang_sec";
    private const string EliteNameBg = "kuang_thd";
    private const string NormalNameBg = "kuang_normal";
    /// <summary>
    /// Colour channels are divided by 255 because Unity colours range from 0 to 1. For example,
    /// 226/255 is about 0.886.
    /// </summary>
    private Color TopJobColor = new Color(255.0f/255.0f, 226.0f/255.0f, 56.0f/255.0f);
    private Color SecJobColor = new Color(186.0f/255.0f, 244.0f/255.0f, 255.0f/255.0f);
    private Color EliteJobColor = new Color(255.0f/255.0f, 169.0f/255.0f, 148.0f/255.0f);
    private Color NormalJobColor = new Color(231.0f/255.0f, 217.0f/255.0f, 199.0f/255.0f);

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mTexture = transform.Find("Head/Texture").GetComponent<UITexture>();

        UIEventListener.Get(mSprites["Bg"].gameObject).onClick = OnItemClick;
    }

    void OnItemClick(GameObject obj)
    {
        // The viewer's own row opens nothing.
        if (mInfo.Uid != PLAYER.CurrentActorInfo.uid)
        {
            Panel_FamilyMemOp panel = UI.GetPanel<Panel_FamilyMemOp>();
            panel.transform.parent = transform;
            panel.SetVisible(true);
            panel.Init(mInfo, new Vector3(42, -153, 0));
        }
    }

    public void Init(FamilyMemberInfo info)
    {
        mInfo = info;
        UpdateInfo();
    }

    void UpdateInfo()
    {
        bool bOnline = mInfo.Online;
        mLabels["Level"].text = "Lv" + mInfo.Level;
        // The caption and the value get separate NGUI colour markup.
        mLabels["History"].text = "[e7d9c7]" + TEXT.LABEL("ContributionInHistory") + ":[-]" + "[ffe238]" + mInfo.HistoryContribution + "[-]";
        mLabels["Name"].text = mInfo.Name;
        string time = FamilyManager.Inst.LastLoginTime(mInfo.OfflineTime);
        // An online member shows the online label. Otherwise the row shows the last-login text
        // built from the offline time.
        mLabels["Online"].text =  bOnline ? TEXT.LABEL("FamilyOnline") : time;
        
        mTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_" + DataListManager.inst.GetData("Job", mInfo.JobID).GetString("type"), typeof(Material)) as Material;

        // The role picks the job text and colour. A JobType outside these four leaves the label's
        // previous text and colour.
        if (mInfo.JobType == FamilyMemberInfo.Type.Top)
        {
            mSprites["kuang"].spriteName = TopNameBg;
            // The top-rank label is a format string, filled here with an empty argument.
            mLabels["Job"].text = string.Format(TEXT.LABEL("FamilyJobTop"),"");
            mLabels["Job"].color = TopJobColor;
        }
        else if (mInfo.JobType == FamilyMemberInfo.Type.Second)
        {
            mSprites["kuang"].spriteName = TopNameBg;
            mLabels["Job"].text = TEXT.LABEL("FamilyJobSec");
            mLabels["Job"].color = SecJobColor;
        }
        else if (mInfo.JobType == FamilyMemberInfo.Type.Elite)
        {
            mSprites["kuang"].spriteName = TopNameBg;
            mLabels["Job"].text = TEXT.LABEL("FamilyJobElite");
            mLabels["Job"].color = EliteJobColor;
        }
        else if (mInfo.JobType == FamilyMemberInfo.Type.Normal)
        {
            mSprites["kuang"].spriteName = TopNameBg;
            mLabels["Job"].text = TEXT.LABEL("Member");
            mLabels["Job"].color = NormalJobColor;
        }

        // This runs after the role branch, so an offline row clears the frame sprite the branch
        // set, hides the online dot and blacks out the portrait. The online branch restores the
        // dot and portrait colour but keeps the role frame.
        if (!bOnline)
        {
            mLabels["Online"].color = new Color(155.0f/255.0f, 141.0f/255.0f, 133.0f/255.0f);
            mSprites["online"].enabled = false;
            mSprites["kuang"].spriteName = string.Empty;
            mTexture.color = Color.black;
        }
        else
        {
            mLabels["Online"].color = new Color(101.0f/255.0f, 171.0f/255.0f, 19.0f/255.0f);
            mSprites["online"].enabled = true;            
            mTexture.color = Color.white;            
        }


    }
}
