// A buff icon of the buff list, with its time left.
using UnityEngine;

public class ListItem_Buff : MonoBehaviour
{
    public Share.Buff Status;
    private UISprite mIcon;
    private UILabel mId;
    private UILabel mTime;

    /// <summary>
    /// Looks the child widgets up on every bind. Processs uses mTime, so Bind must run before it.
    /// </summary>
    public void Bind(Share.Buff buff)
    {
        Status = buff;
        mIcon = transform.FindChild("Sprite_icon").GetComponent<UISprite>();
        mId = transform.FindChild("Label_id").GetComponent<UILabel>();
        mTime = transform.FindChild("Label_time").GetComponent<UILabel>();
        UI.UpdateItemIconSprite(mIcon, buff.Info.GetString("AtlasPath"), buff.Info.GetString("Icon"));
        mId.text = buff.Packet.ID.ToString();
        // The id label is filled in but kept hidden.
        mId.enabled = false;
    }

    public void Processs(float deltaTime)
    {
        if (Status == null)
            return;
        float left = Status.Packet.LifeTime;
        // The time is rounded up, so 0.2 seconds left shows 1. Zero or less shows nothing.
        mTime.text = left > 0f ? Mathf.CeilToInt(left).ToString() : string.Empty;
    }
}
