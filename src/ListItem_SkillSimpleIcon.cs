// A skill icon of the job preview; a tap shows
// the skill's name and description.
using UnityEngine;

public class ListItem_SkillSimpleIcon : MonoBehaviour
{
    private Share.SkillInfo mSkillInfo;
    private bool mLocked;

    /// <summary>
    /// Only stores the skill; drawing happens in OnInvalidate, which must come after Init or
    /// mSkillInfo is null.
    /// </summary>
    public void Init(int skillID, bool locked)
    {
        mSkillInfo = new Share.SkillInfo(skillID);
        mLocked = locked;
    }

    public void OnInvalidate()
    {
        UISprite icon = transform.FindChild("Sprite_icon").GetComponent<UISprite>();
        UI.UpdateItemIconSprite(icon, mSkillInfo.AtlasName, mSkillInfo.icon);
        transform.FindChild("Sprite_lock").gameObject.SetActive(mLocked);
        transform.FindChild("Label_name").GetComponent<UILabel>().text = mSkillInfo.skillName;
    }

    /// <summary>
    /// Reached through NGUI's OnClick message to this object, not through a UIEventListener.
    /// </summary>
    void OnClick()
    {
        // Before Init, a tap shows nothing.
        if (mSkillInfo != null)
            UI.MessageLine(mSkillInfo.skillName + ": " + Share.SkillDescriptionParser.GetDescription(mSkillInfo), false);
    }
}
