/*
 * Drives one chat channel tab: Awake finds the selected, unselected and red-dot children and hides
 * the dot. ChatTabAll assigns the tab's channel type and owner. A click is passed to that owner
 * unless this channel is already the current one. Select swaps which of the two visuals is active,
 * and SetEvent toggles the red dot.
 */
using UnityEngine;

public class ChatTab : MonoBehaviour
{
    private DEF_CHAT.Type mType;
    private Transform mSelect;
    private Transform mUnSelect;
    private Transform mRed;
    public ChatTabAll All;

    public DEF_CHAT.Type Type
    {
        get { return mType; }
    }

    void Awake()
    {
        mSelect = transform.FindChild("Select");
        mUnSelect = transform.FindChild("UnSelect");
        mRed = transform.FindChild("Sprite_Red");
        mRed.gameObject.SetActive(false);
        UIEventListener.Get(gameObject).onClick = OnTabClick;
    }

    public void OnTabClick(GameObject obj)
    {
        // Clicking the tab that is already current does nothing, so ChatTabAll.SelectTab is
        // reached from here only for a channel change.
        if (ChatManager.Inst.CurType == Type)
            return;
        All.SelectTab(Type);
    }
    public void SetType(DEF_CHAT.Type type)
    {
        mType = type;
    }

    public void Select(bool enable)
    {
        if (enable)
        {
            mSelect.gameObject.SetActive(true);
            mUnSelect.gameObject.SetActive(false);
        }
        else
        {
            mSelect.gameObject.SetActive(false);
            mUnSelect.gameObject.SetActive(true);
        }
    }

    public void SetEvent(bool enable)
    {
        mRed.gameObject.SetActive(enable);
    }
}
