/*
 * Owns the row of chat channel tabs and keeps the highlighted tab in step with ChatManager's
 * current channel. Awake gives each of the first seven children a fixed channel type and points it
 * back here. SelectTab plays a feedback sound, highlights the tab for the requested type,
 * unhighlights the rest and writes that type to ChatManager. SetEvent toggles one tab's red dot.
 */
using UnityEngine;

public class ChatTabAll : MonoBehaviour
{
    private ChatTab[] mTabs;

    void Awake()
    {
        // The array is sized by childCount but only slots 0 to 6 are filled in this fixed order,
        // and SelectTab walks every slot, so the object needs exactly seven ChatTab children.
        var cnt = transform.childCount;
        mTabs = new ChatTab[cnt];
        mTabs[0] = transform.GetChild(0).GetComponent<ChatTab>();
        mTabs[0].SetType(DEF_CHAT.Type.Camp);
        mTabs[0].All = this;
        mTabs[1] = transform.GetChild(1).GetComponent<ChatTab>();
        mTabs[1].SetType(DEF_CHAT.Type.System);
        mTabs[1].All = this;
        mTabs[2] = transform.GetChild(2).GetComponent<ChatTab>();
        mTabs[2].SetType(DEF_CHAT.Type.Notice);
        mTabs[2].All = this;
        mTabs[3] = transform.GetChild(3).GetComponent<ChatTab>();
        mTabs[3].SetType(DEF_CHAT.Type.Team);
        mTabs[3].All = this;
        mTabs[4] = transform.GetChild(4).GetComponent<ChatTab>();
        mTabs[4].SetType(DEF_CHAT.Type.Family);
        mTabs[4].All = this;
        mTabs[5] = transform.GetChild(5).GetComponent<ChatTab>();
        mTabs[5].SetType(DEF_CHAT.Type.Map);
        mTabs[5].All = this;
        mTabs[6] = transform.GetChild(6).GetComponent<ChatTab>();
        mTabs[6].SetType(DEF_CHAT.Type.All);
        mTabs[6].All = this;
    }

    public void SelectTab(DEF_CHAT.Type type)
    {
        // Reselecting the current channel only plays the pick-up sound. Switching channels plays
        // the click sound and stops any voice clip that is currently playing.
        if (type == ChatManager.Inst.CurType)
        {
            SOUND.PlaySound("Sound/system/button_pick_up");
        }
        else
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick3);
            VoiceItem.StopCurrent();
        }
        // CurType is written only inside the matching branch, so a type with no tab leaves CurType
        // unchanged and deselects every tab.
        for (int i = 0; i < mTabs.Length; i++)
        {
            if (mTabs[i].Type == type)
            {
                mTabs[i].Select(true);
                ChatManager.Inst.CurType = type;
            }
            else
                mTabs[i].Select(false);
        }
    }

    public void SetEvent(DEF_CHAT.Type type, bool enable)
    {
        // The enum's integer value is used directly as the array index, so each type's value must
        // equal the slot Awake gave it; for example, Camp must be 0 and All must be 6.
        var index = (int) type;
        mTabs[index].SetEvent(enable);
    }
}
