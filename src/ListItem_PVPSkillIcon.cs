// An arena skill slot icon with its cooldown.
using UnityEngine;

public class ListItem_PVPSkillIcon : MonoBehaviour
{
    public Share.SkillInfo skillInfo;
    public string AtlasName;
    private UISprite mIcon;
    private UISprite mCD;
    private float mCDLeft;
    private float mCDTotal;

    public void Init()
    {
        mIcon = transform.FindChild("Sprite_icon").GetComponent<UISprite>();
        mCD = transform.FindChild("Sprite_cd").GetComponent<UISprite>();
        if (skillInfo != null)
            UI.UpdateItemIconSprite(mIcon, AtlasName, skillInfo.icon);
        // Without a skill, the icon is hidden.
        mIcon.enabled = skillInfo != null;
        mCD.fillAmount = 0f;
    }

    public void Play()
    {
        // A cooldown that does not parse leaves mCDTotal at 0, so Play starts no fill.
        float.TryParse(skillInfo != null ? skillInfo.totalCooltime : "0", out mCDTotal);
        mCDLeft = mCDTotal;
    }

    void Update()
    {
        // The icon stays idle until Play, and also before Init has set mCD.
        if (mCDLeft <= 0f || mCD == null)
            return;
        mCDLeft -= Time.deltaTime;
        // The fill is time left over the total: 3 of 10 seconds gives 0.3. The last frame may take
        // mCDLeft below zero, which the clamp turns into an empty fill.
        mCD.fillAmount = mCDTotal > 0f ? Mathf.Clamp01(mCDLeft / mCDTotal) : 0f;
    }
}
