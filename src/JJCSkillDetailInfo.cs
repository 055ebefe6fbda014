/*
 * Shows a skill's basic information panel, or hides it when given no skill.
 */
using UnityEngine;

public class JJCSkillDetailInfo : MonoBehaviour 
{
    private ListItem_SkillBasicInfo mBasic;

    private Share.SkillInfo mSkillInfo;

    void Awake()
    {
        // Expects a child named "Basic" that carries ListItem_SkillBasicInfo.
        mBasic = transform.FindChild("Basic").GetComponent<ListItem_SkillBasicInfo>();
    }
    
    public void SetVisible(bool enable)
    {
        gameObject.SetActive(enable);
    }

    public void OnInvalidate(Share.SkillInfo info)
    {           
        // A null skill hides the Basic child and leaves the last shown skill stored.
        if (info == null)
        {
            mBasic.gameObject.SetActive(false);
        }
        else
        {
            mSkillInfo = info;

            mBasic.gameObject.SetActive(true);
            mBasic.OnInvalidate(mSkillInfo);
        }
    }
}
