// The main screen's chat strip (Widget_Chat), its family call and tip.
using System.Collections.Generic;
using UnityEngine;
using YunvaIM;

public class Panel_Chat : IPanel
{
    Widget_Chat mWidget;
    GameObject mFamily;
    UILabel mTip;

    /// <summary>
    /// The widget's own list, not a copy, so changes made through this property reach Widget_Chat.
    /// </summary>
    public List<MsgBase> sendMsgList
    {
        get { return mWidget.sendMsgList; }
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Chat>(this);
        Transform w = transform.Find("Widget_Chat");
        // The parts Widget_Chat looks up by name when it wakes.
        foreach (string part in new[] { "Sprite_Person", "Sprite_Direct", "Sprite_BG" }) w.Find(part).GetComponent<UISprite>();
        w.Find("Sprite_Person/Label_Num").GetComponent<UILabel>();
        w.Find("ScrollView").GetComponent<UIPanel>();
        w.Find("ScrollView/Table").GetComponent<UITable>();
        mWidget = w.GetComponent<Widget_Chat>();
        mWidget.OnInit();
        mFamily = transform.Find("Widget_Family").gameObject;
        mTip = transform.Find("Label_Tip").GetComponent<UILabel>();
        // The family button opens the chat above on the family channel.
        UIEventListener.Get(mFamily).onClick = go => { UI.GetPanel<Panel_ChatAbove>().Show(true, DEF_CHAT.Type.Family); };
    }

    protected override void OnOpen()
    {
        UpdateFamilyWidget();
    }

    /// <summary>
    /// The family button shows only for a family id above zero; it is checked on every open, and
    /// others can call this when membership changes.
    /// </summary>
    public void UpdateFamilyWidget()
    {
        mFamily.SetActive(FamilyManager.Inst.RealTimeFamilyId > 0);
    }

    public void ShowTip(string text)
    {
        // Nothing here hides the tip again.
        mTip.text = text;
        mTip.gameObject.SetActive(true);
    }
}
