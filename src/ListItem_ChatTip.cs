/*
 * Shows a temporary chat tip that hides itself once During seconds, 3 by default, have passed
 * since it was last shown or updated. The help variant formats the "HelpWord" message with Name
 * and uses the "help_me" sprite. SetTip shows free text with the "family_party" sprite. Clicking
 * the background opens the family chat panel and hides the tip.
 */
using UnityEngine;

public class ListItem_ChatTip : MonoBehaviour
{
    public float During = 3f;

    public string Name;
    private UISprite mBG;
    private UILabel mLabel;
    private UISprite mSprite;
    private System.DateTime mStartTime;

    void Awake()
    {
        mBG = transform.FindChild("BG").GetComponent<UISprite>();
        mLabel = transform.FindChild("Label").GetComponent<UILabel>();
        mSprite = transform.FindChild("Label/Sprite").GetComponent<UISprite>();
        UIEventListener.Get(mBG.gameObject).onClick = OnBGClick;
    }

    void OnEnable()
    {
        mLabel.text = string.Format(TEXT.MESSAGE("HelpWord"), Name);
        mStartTime = System.DateTime.Now;
        mSprite.spriteName = "help_me";
    }

    void Update()
    {
        var sub = System.DateTime.Now - mStartTime;
        // The time is compared against the wall clock, so the countdown keeps running while the
        // game is paused.
        if (sub.TotalSeconds > During)
            gameObject.SetActive(false);
    }
    public void SetName(string name)
    {
        Name = name;
        mLabel.text = string.Format(TEXT.MESSAGE("HelpWord"), Name);
        mStartTime = System.DateTime.Now;
        mSprite.spriteName = "help_me";
    }
    public void SetTip(string str)
    {
        // Activating the object first runs OnEnable, which writes the help text, and the text set
        // after it then replaces that.
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);
        // Finds the label if Awake has not yet cached it.
        if (!mLabel)
            mLabel = transform.FindChild("Label").GetComponent<UILabel>();
        mLabel.text = str;
        mSprite.spriteName = "family_party";
        mStartTime = System.DateTime.Now;
    }

    public void OnBGClick(GameObject obj)
    {
        UI.GetPanel<Panel_ChatAbove>().Show(true, DEF_CHAT.Type.Family);
        gameObject.SetActive(false);
    }
}
