/*
 * Drives one chatter avatar in the private chat list through callbacks that Init registers on its
 * PersonChat. Once registered, the chat model updates this item's focus, friend status, online
 * tint, last-message time, event badge and head icon. The item itself only reports clicks, asking
 * ChatManager to switch to this chatter unless the chatter is already focused. The head texture is
 * loaded from a resource path made from the chat's Hud value.
 */
using UnityEngine;

public class ListItem_Chater : MonoBehaviour
{
    private PersonChat mChat;

    private UITexture mHudTexture;

    private UnityEngine.Transform mTran;

    private UILabel mLevel;

    private UISprite mIconBG;

    private UISprite mArrow;

    private UISprite mIco;

    private Transform mRed;

    private UILabel mRedNum;

    public System.DateTime TimeStamp;

    public int Uid;

    /// <summary>
    /// These are sprite names. The background always uses one of the UnSelect names and the arrow
    /// one of the Select names; focus only decides whether the arrow is shown.
    /// </summary>
    private string UnknownSelect = "chater_arrow";

    private string KnownSelect = "chater_arrow_green";

    private string UnknownUnSelect = "chater_bg";

    private string KnownUnSelect = "chater_bg_green";

    void Awake()
    {
        mTran = transform;
        mHudTexture = transform.FindChild("HeadIcon").GetComponent<UITexture>();
        mLevel = transform.FindChild("Level").GetComponent<UILabel>();
        mRedNum = transform.Find("Red/RedNum").GetComponent<UILabel>();
        mIconBG = transform.FindChild("IconBG").GetComponent<UISprite>();
        mArrow = mIconBG.transform.FindChild("Arrow").GetComponent<UISprite>();
        mRed = transform.Find("Red");
        mIco = transform.FindChild("ico").GetComponent<UISprite>();
        UIEventListener.Get(mIconBG.gameObject).onClick = OnBGClick;
    }

    /// <summary>
    /// Init must run after Awake, because it uses the cached widgets, and it both links the chat
    /// back to this item and registers every callback.
    /// </summary>
    public void Init(PersonChat chat)
    {
        Uid = chat.Uid;
        mHudTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + chat.Hud, typeof(Material)) as Material;
        if (!chat.IsOnline)
            SetOnLine(false);
        else
            SetOnLine(true);
        
        chat.ChatItem = this;
        mLevel.text = "Lv " + chat.Level;
        chat.OnHudFocus = Select;
        chat.OnHudKnow = SetKnown;
        chat.OnHudOnLine = SetOnLine;
        chat.OnHudSetTime = SetTime;
        chat.OnSetEvent = UpdateEvent;
        chat.OnSetHud = OnSetIcon;
        mChat = chat;
    }

    public void OnBGClick(GameObject obj)
    {
        // Clicking the focused chatter is ignored, so ChangeChatter runs only for a switch.
        if (mChat.IsFocus)
        {
            return;
        }

        ChatManager.Inst.ChangeChatter(mChat.Uid);
    }

    public void OnSetIcon()
    {
        mHudTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + mChat.Hud, typeof(Material)) as Material;
    }
    public void Select(bool enable)
    {
        if (enable)
        {
            // A focused item is drawn at 1.2 scale with x = 75, and an unfocused one at 1.1 scale
            // with x = 67. Assigning a Vector2 to localPosition sets z to 0.
            mTran.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            mTran.localPosition = new Vector2(75, mTran.localPosition.y);
        }
        else
        {
            mTran.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            mTran.localPosition = new Vector2(67, mTran.localPosition.y);
        }
    }

    public void SetKnown(bool enable)
    {
        if (enable)
        {
            // Reads IsFocus at call time, so the arrow is correct only if focus has been updated
            // before this is called.
            if (mChat.IsFocus)
            {
                mIconBG.spriteName = KnownUnSelect;
                mArrow.spriteName = KnownSelect;
                mArrow.enabled = true;
                mIco.spriteName = "chater_friend";
            }
            else
            {
                mIconBG.spriteName = KnownUnSelect;
                mArrow.enabled = false;
                mIco.spriteName = "chater_friend";
            }
        }
        else
        {
            if (mChat.IsFocus)
            {
                mIconBG.spriteName = UnknownUnSelect;
                mArrow.spriteName = UnknownSelect;
                mArrow.enabled = true;
                mIco.spriteName = "chater_nor";
            }
            else
            {
                mIconBG.spriteName = UnknownUnSelect;
                mArrow.enabled = false;
                mIco.spriteName = "chater_nor";
            }
        }
    }

    public void SetOnLine(bool enable)
    {
        var widget = mHudTexture.transform.GetComponent<UIWidget>();
        if (enable)
            widget.color = Color.white;
        else
            widget.color = Color.black;
    }

    public void UpdateEvent()
    {
        // Zero or a negative count hides the red badge.
        if (mChat.EventNum <= 0)
        {
            mRed.gameObject.SetActive(false);
        }
        else
        {
            mRed.gameObject.SetActive(true);
            // A count of exactly 1 shows the red dot without a number, while 2 or more shows the
            // number.
            if (mChat.EventNum == 1)
                mRedNum.enabled = false;
            else
                mRedNum.enabled = true;
            mRedNum.text = mChat.EventNum.ToString();
        }
    }
    
    public void SetTime(string str)
    {
        // DateTime.Parse throws a FormatException on text it cannot read, and the result depends
        // on the current culture.
        TimeStamp = System.DateTime.Parse(str);
    }
}
