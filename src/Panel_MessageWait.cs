/*
 * Shows the player's queue position and an estimated wait. On confirm it hides itself, reconnects
 * and switches to the Login scene.
 */
using UnityEngine;

public class Panel_MessageWait : IPanel
{
    private UILabel mText;
    private Transform mBtn;

    protected override void OnAwake()
    {
        mText = transform.FindChild("Label_Message").GetComponent<UILabel>();
        mBtn = transform.FindChild("Button_Yes");
        UIEventListener.Get(mBtn.gameObject).onClick = ConfirmClick;
    }

    public void ConfirmClick(GameObject go)
    {
        SetVisible(false, false);
        NET.Reconnect();
        Singleton<GameManager>.inst.ChangeScene("Login");
    }

    public void Init(int count)
    {
        // The wait is count × 5 seconds. Anything above 60 is shown as whole minutes by integer
        // division, e.g. count 30 → 150 s → 2 minutes; exactly 60 stays in seconds.
        int time = count * 5;
        string min = TEXT.LABEL("MINUTES");
        string second = TEXT.LABEL("Second");
        string text = string.Empty;
        if (time > 60)
        {
            time = time / 60;
            text = string.Format(TEXT.MESSAGE("WaitQue"), count, time + min);
        }
        else
        {
            text = string.Format(TEXT.MESSAGE("WaitQue"), count, time + second);
        }
        mText.text = text;
    }
}
