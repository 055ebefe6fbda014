/*
 * A row in the family list. Init shows level, member count, family name and the leader's name and
 * portrait. A click on either the Detail button or the background opens the family info panel at a
 * fixed offset.
 */
using System.Collections.Generic;

using UnityEngine;
using DataProperty;

public class ListItem_FamilyItem : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private UITexture mTexture;

    private FamilyInfo mInfo;
    public FamilyInfo Info { get { return mInfo; } }

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mTexture = transform.Find("Head/Texture").GetComponent<UITexture>();

        UIEventListener.Get(mSprites["Detail"].gameObject).onClick = OnDetailClick;
        UIEventListener.Get(mSprites["Bg"].gameObject).onClick = OnDetailClick;
    }

    public void Init(FamilyInfo info)
    {
        mInfo = info;
        UpdateInfo();
    }

    void OnDetailClick(GameObject obj)
    {
        Panel_FamilyInfo panel = UI.GetPanel<Panel_FamilyInfo>();
        panel.SetVisible(true);
        panel.Init(mInfo, new Vector3(400, 0, 0), false);
    }

    void UpdateInfo()
    {
        mLabels["Level"].text = "Lv" + mInfo.Level;
        // Shows current over maximum members, for example "12/30".
        mLabels["Num"].text = mInfo.TotalMemCnt + "/" + mInfo.MaxMem;
        mLabels["FamilyName"].text = mInfo.Name;
        mLabels["Name"].text = mInfo.TopOne.Name;
        // The portrait is the leader's, found through the leader's job ID in the Job table.
        mTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_" + DataListManager.inst.GetData("Job", mInfo.TopOne.JobID).GetString("type"), typeof(Material)) as Material;
    }
}
