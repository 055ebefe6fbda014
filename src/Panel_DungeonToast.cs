// A short message (UI.FloatingBox, toasts) that shows,
// stays for its time and then goes.
using System.Collections;
using UnityEngine;

public class Panel_DungeonToast : IPanel
{
    private UILabel mLabel;
    private UISprite mIcon;

    protected override void OnAwake()
    {
        mLabel = transform.Find("Label").GetComponent<UILabel>();
        mIcon = transform.Find("Icon").GetComponent<UISprite>();
    }

    public void ShowToast(string message, float showTime, float fadeIn, float fadeOut, int width = 400, Color c = default(Color), string iconname = null)
    {
        mLabel.text = message;
        mLabel.width = width;
        // default(Color) is all zero, so leaving c out keeps the label's current color.
        if (c != default(Color))
            mLabel.color = c;
        mIcon.enabled = !string.IsNullOrEmpty(iconname);
        if (mIcon.enabled)
            mIcon.spriteName = iconname;
        // The lifetime is the sum of the three times, after which the whole object is destroyed:
        // 0.3 + 1.2 + 0.2 gives 1.7 s for a reward toast.
        StartCoroutine(Close(fadeIn + showTime + fadeOut));
    }

    IEnumerator Close(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Destroy(gameObject);
    }

    /// <summary>The cnt-th of several reward toasts: waits its turn, then shows.</summary>
    public IEnumerator RewardToast_delay(float delay, string message, int depth, string soundpath, float start_delay, int width)
    {
        // Waits both delays, plays the sound if one is given, then shows the toast and sets its
        // depth.
        yield return new WaitForSeconds(delay + start_delay);
        if (soundpath != null)
            SOUND.PlaySound(soundpath);
        ShowToast(message, 1.2f, 0.3f, 0.2f, width);
        SetVisible(true);
        SetDepth(depth);
    }
}
