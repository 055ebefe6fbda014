/*
 * A row for one application to join the family. Awake wires the accept button and the row
 * background. Init stores the applicant and the viewing member, then fills level, name, job,
 * power, apply time and portrait. The accept button shows only when the viewer's rank is Top or
 * Second.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using DataProperty;

public class ListItem_FamilyApply : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private UITexture mTexture;

    private ApplyInfo mInfo;
    public ApplyInfo Info { get { return mInfo; } }

    FamilyMemberInfo mViewer; 

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mTexture = transform.Find("Head/Texture").GetComponent<UITexture>();

        UIEventListener.Get(mSprites["Accept"].gameObject).onClick = OnAcceptClick;
        UIEventListener.Get(mSprites["Bg"].gameObject).onClick = OnDetailClick;
    }

    void OnDetailClick(GameObject obj)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        Panel_FamilyApplyOp panel = UI.GetPanel<Panel_FamilyApplyOp>();
        // The operations panel is re-parented under this row, so its position (355, -195) is
        // relative to the clicked row.
        panel.transform.parent = transform;
        panel.SetVisible(true);
        panel.Init(mInfo, new Vector3(355, -195, 0));
    }

    void OnAcceptClick(GameObject obj)
    {
        // Sends the applicant's uid. The row itself is not changed here.
        FamilyManager.Inst.SendAcceptMsg(mInfo.Uid);
    }

    public void Init(ApplyInfo info,FamilyMemberInfo viewer)
    {
        mInfo = info;
        mViewer = viewer;
        UpdateInfo();
    }

    void UpdateInfo()
    {
        mLabels["Level"].text = mInfo.Level.ToString();
        mLabels["Name"].text = mInfo.Name;
        // The applicant's job ID selects a row of the Job table, which gives both the job name and
        // the portrait type.
        Data job = DataListManager.inst.GetData("Job", mInfo.Job);
        mLabels["Job"].text = job.GetString("JobName");
        mLabels["Power"].text = mInfo.Power.ToString();

        string time = FamilyManager.Inst.LastLoginTime(mInfo.Time);
        mLabels["ApplyTime"].text = time;
        
        mTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_" + DataListManager.inst.GetData("Job", mInfo.Job).GetString("type"), typeof(Material)) as Material;

        // Only Top and Second ranks see the accept button. Every other viewer rank hides it.
        if (mViewer.JobType == FamilyMemberInfo.Type.Top || mViewer.JobType == FamilyMemberInfo.Type.Second)
        {
            mSprites["Accept"].gameObject.SetActive(true);
        }
        else
        {
            mSprites["Accept"].gameObject.SetActive(false);
        }
    }
}
