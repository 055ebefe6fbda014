using UnityEngine;
using DataProperty;
using System.Collections.Generic;
using Share;
using YunvaIM;

public class Widget_Chat : MonoBehaviour
{

    private Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// 总高度
    /// </summary>
    public int FullHeight = 0;
    /// <summary>
    /// 最矮的高度
    /// </summary>
    public int HideHeight = 0;
    /// <summary>
    /// 最矮高度时的位置
    /// </summary>
    public Vector3 HidePos = Vector3.zero;
    /// <summary>
    /// 最高高度时的位置
    /// </summary>
    public Vector3 FullPos = Vector3.zero;
    /// <summary>
    /// 箭头最矮高度时的位置
    /// </summary>
    public Vector3 DirectPos = Vector3.zero;
    /// <summary>
    /// 箭头最高高度时的位置
    /// </summary>
    public Vector3 FullDirectPos = Vector3.zero;

    private TabChannelDataManager dataManager;
    private UIPanel mScroll;
    private UnityEngine.Transform mTrans;
    private UITable mTable;

    //Hide => -15  Full =》-114
    public Vector3 mTalePosHide = new Vector3(-213f, -15f, 0f);
    public Vector3 mTalePosFull = new Vector3(-218f, -114f, 0f);

    public int ScrollHideYSize = 110;
    public int ScrollHideCenter = 31;

    public int ScrollFullYSize = 226;
    public int ScrollFullCenter = -27;

    public float PersonFullPosY = -71.5f;
    public float PersonHidePosY = 89.0f;

    public List<MsgBase> sendMsgList = new List<MsgBase>();

    private bool mIsHide = true;
    private List<ListItem_FrontChatMsg> mMsgList = new List<ListItem_FrontChatMsg>();

    /// 最多显示聊天条数
    int MaxShowCnt;

    private UILabel mPersonRedEvent;
    /// <summary>
    /// Static, so the last count is shared across instances and survives a rebuilt widget; the
    /// badge text is rewritten only when the count changes.
    /// </summary>
    private static int mOldNum = 0;
    void Awake()
    {
        mSprites = UI.GetUIElement<UISprite>(transform);
        mTrans = transform;
        mScroll = transform.FindChild("ScrollView").GetComponent<UIPanel>();
        mTable = mScroll.transform.FindChild("Table").GetComponent<UITable>();
        mIsHide = true;
        // Starts collapsed; mIsHide and the layout must stay in step, since OnDirectClick flips
        // both together.
        Hide(true);

        //红点显示位置
        mPersonRedEvent = mSprites["Person"].transform.FindChild("Label_Num").GetComponent<UILabel>();

        //获取最大显示数量
        MaxShowCnt = DataListManager.inst.GetData("ChatConfig", "Front").GetInt("showCnt");

        #region 监听
        // Assigned with =, which replaces any handler already set on these listeners.
        UIEventListener.Get(mSprites["Direct"].gameObject).onClick = OnDirectClick;
        UIEventListener.Get(mScroll.gameObject).onClick = OnClickBG;
        UIEventListener.Get(mSprites["Person"].gameObject).onClick = OnPersonClick;
        #endregion

        OnSetRedEvent(0);
    }

    public void OnInit()
    {
        dataManager = ChatSingleton<TabChannelDataManager>.instance;
    }

    /// <summary>
    /// 单人聊天
    /// </summary>
    /// <param name="go"></param>
    void OnPersonClick(GameObject go)
    {
        Panel_ChatPerson panel = UI.GetPanel<Panel_ChatPerson>();
        ///不显示自己
        panel.SetVisible(true, false);
        // Opening private chat clears the badge, though Update sets it again from the unread
        // counts on the next frame.
        OnSetRedEvent(0);
    }

    /// <summary>
    /// 设置红点
    /// </summary>
    /// <param name="num"></param>
    void OnSetRedEvent(int num)
    {
        if (num <= 0)
        {
            if (mSprites["Person"].gameObject.activeSelf)
            {
                mSprites["Person"].gameObject.SetActive(false);
            }
        }
        else
        {
            // Skips the work when the count has not changed since the last call.
            if (num != mOldNum)
            {
                mSprites["Person"].gameObject.SetActive(true);
                mPersonRedEvent.text = num.ToString();
            }
        }

        mOldNum = num;

    }

    /// <summary>
    /// The collapsed and expanded layouts set the same fields in the same order; a change to one
    /// usually has to be made in the other.
    /// </summary>
    private void Hide(bool enable)
    {
        if (enable)
        {
            mSprites["BG"].height = HideHeight;
            mTrans.localPosition = HidePos;
            var temp = mScroll.baseClipRegion;
            temp.y = ScrollHideCenter;
            temp.w = ScrollHideYSize;
            mScroll.baseClipRegion = temp;

            var trans = mSprites["Person"].transform.localPosition;
            mSprites["Person"].transform.localPosition = new Vector3(trans.x, PersonHidePosY, trans.z);

            mSprites["Direct"].transform.localPosition = DirectPos;

            var pos = mScroll.transform.localPosition;
            mScroll.transform.localPosition = new Vector3(pos.x, -8f, pos.z);
            // The clip offset is set along with the scroll position so the visible lines line up
            // with the resized clip region.
            mScroll.clipOffset = new Vector2(mScroll.clipOffset.x, -5f);
            mTable.transform.localPosition = mTalePosHide;
            
        }
        else
        {
            mSprites["BG"].height = FullHeight;
            mTrans.localPosition = FullPos;
            var temp = mScroll.baseClipRegion;
            temp.y = ScrollFullCenter;
            temp.w = ScrollFullYSize;
            mScroll.baseClipRegion = temp;
            var trans = mSprites["Person"].transform.localPosition;
            mSprites["Person"].transform.localPosition = new Vector3(trans.x, PersonFullPosY, trans.z);

            mSprites["Direct"].transform.localPosition = FullDirectPos;
            var pos = mScroll.transform.localPosition;
            mScroll.transform.localPosition = new Vector3(pos.x, 92f, pos.z);
            mScroll.clipOffset = new Vector2(mScroll.clipOffset.x, -8f);
            mTable.transform.localPosition = mTalePosFull;
        }
    }

    /// <summary>
    /// 重新设置Scroll位置
    /// </summary>
    public void ResetPos()
    {
        // Uses the hidden or full offsets, which differ a little from the ones Hide sets.
        if (mIsHide)
        {
            var pos = mScroll.transform.localPosition;
            mScroll.transform.localPosition = new Vector3(pos.x, -13f, pos.z);
            mScroll.clipOffset = new Vector2(mScroll.clipOffset.x, -5f);
        }
        else
        {
            var pos = mScroll.transform.localPosition;
            mScroll.transform.localPosition = new Vector3(pos.x, 88f, pos.z);
            mScroll.clipOffset = new Vector2(mScroll.clipOffset.x, -8f);
        }
    }


    /// <summary>
    /// 箭头点击表现
    /// </summary>
    /// <param name="go"></param>
    void OnDirectClick(GameObject go)
    {
        if (mIsHide)
        {
            Hide(false);
            //设置技能条位置
            UI.GetPanel<Panel_PlayerInfoSimple>().SetForChatPos(false);
        }
        else
        {
            Hide(true);
            //设置技能条位置
            UI.GetPanel<Panel_PlayerInfoSimple>().SetForChatPos(true);
        }
        mIsHide = !mIsHide;
        // The arrow turns 180 degrees each click, so its direction only stays right if every
        // toggle goes through here.
        mSprites["Direct"].transform.Rotate(new Vector3(0, 0, 1.0f), 180.0f);
    }

    /// <summary>
    /// 添加消息
    /// </summary>
    /// <param name="msg"></param>
    public void AddMsg(MsgBase msg)
    {
        ListItem_FrontChatMsg item = UI.CreateListItem<ListItem_FrontChatMsg>(mTable.transform, Vector3.zero,
                                                                null, "UI/ListItem/Chat/");
        item.Init(msg);

        //超过最大显示条数
        if (mTable.transform.childCount >= MaxShowCnt)
        {
            //删除第一条
            Destroy(mTable.transform.GetChild(0).gameObject);

        }

        mTable.Reposition();

        ResetPos();
    }

    /// <summary>
    /// 点击弹出多界面聊天界面
    /// </summary>
    /// <param name="go"></param>
    void OnClickBG(GameObject go)
    {
        var Panel = UI.GetPanel<Panel_ChatAbove>();
        // Players who fail check 23 open chat on the camp channel; the others open all channels.
        var result = !Util.Verification.Verify(23, PLAYER.CurrentActor, null);
        if (result)
        {
            Panel.Show(true, DEF_CHAT.Type.All);
        }
        else
        {
            Panel.Show(true, DEF_CHAT.Type.Camp);
        }
    }

    void Update()
    {
        if (dataManager == null)
        {
            return;
        }
        // The whole NotifyList is added whenever UnReadCount is above zero; this code never
        // empties that list.
        if (dataManager.UnReadCount > 0)
        {
            List<MsgBase> list = dataManager.NotifyList;
            for (int i = 0; i < list.Count; i++)
            {
                AddMsg(list[i]);
            }
        }

        if (sendMsgList.Count > 0)
        {
            for (int i = 0; i < sendMsgList.Count; i++)
            {
                AddMsg(sendMsgList[i]);
            }
            // Messages sent locally are shown once and the queue is cleared.
            sendMsgList.Clear();
        }

        int num = 0;
        // The badge number is the total of the positive EventNum values over all chat partners.
        foreach (PersonChat item in ChatManager.Inst.ChatterList.Values)
        {
            if (item.EventNum > 0)
            {
                num += item.EventNum;
            }
        }
        OnSetRedEvent(num);
    }

    //更新聊天消息
    void UpdateChatMsg(List<MsgBase> list)
    {
        if (UI.GetPanelExist<Panel_ChatAbove>() && UI.GetPanel<Panel_ChatAbove>().IsVisible())
        {
            return;
        }

        Vector3 pos = new Vector3(143, 19, 0);
        int boardChildCount = mTrans.FindChild("Sprite_Icon").childCount;
        List<Transform> oldMsgList = GetMsgList();

        // That area keeps one message: the old one is removed before the new one is added.
        if (boardChildCount == 1)
        {
            UnityEngine.Object.Destroy(oldMsgList[0].gameObject);
        }
        var item = UI.CreateListItem<ListItem_ChatMsg>(mTrans.FindChild("Sprite_Icon"), pos, null, "UI/ListItem/Chat/");

        item.Init(list[0], DEF_CHAT.Type.All);
    }
    /// <summary>
    /// 留着不让报错
    /// </summary>
    /// <param name="enable"></param>
    public void SetEvent(bool enable)
    {
    }

    List<Transform> GetMsgList()
    {
        List<Transform> list = new List<Transform>();
        var targetTrans = mTrans.FindChild("Sprite_Icon");
        for (int i = 0; i < targetTrans.childCount; i++)
        {
            list.Add(targetTrans.GetChild(i));
        }

        return list;
    }

}
