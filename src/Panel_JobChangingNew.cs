// The job change screen. It shows the next job of
// the current line (JobChangingManager) with its conditions; Change asks Panel_JobChangingConfirm,
// Switch shows the other branch.
using UnityEngine;

public class Panel_JobChangingNew : IPanel
{
    private System.Collections.Generic.Dictionary<string, UILabel> mLabels;
    private JobChangingInfo mNext;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_JobChangingNew>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        UIEventListener.Get(transform.FindChild("Button_Change").gameObject).onClick += OnChangeClick;
        UIEventListener.Get(transform.FindChild("Button_Switch").gameObject).onClick += OnSwitchClick;
        UIEventListener.Get(transform.FindChild("Button_Close").gameObject).onClick += go => SetVisible(false);
    }

    protected override void OnOpen()
    {
        JobChangingManager.Init();
        Invalidate();
    }

    protected override void OnClose()
    {
        JobChangingManager.Reset();
    }

    protected override void OnInvalidate()
    {
        int idx = JobChangingManager.CurJobIdx;
        var list = JobChangingManager.CurList;
        mNext = idx + 1 < list.Count ? list[idx + 1] : null;
        mLabels["CurJob"].text = PLAYER.CurrentActor.jobData.GetString("JobName");
        mLabels["NextJob"].text = mNext != null ? mNext.JobName : string.Empty;
        mLabels["Desc"].text = mNext != null ? mNext.Desc : string.Empty;
        string cond = string.Empty;
        if (mNext != null)
            foreach (JobChangingCondition c in mNext.condiList)
                cond += (c.isPass ? "[00FF00]" : "[FF0000]") + c.detail + "[-]\n";
        mLabels["Condition"].text = cond;
        transform.FindChild("Button_Switch").gameObject.SetActive(JobChangingManager.CanSwitchJob);
    }

    private void OnChangeClick(GameObject go)
    {
        if (mNext == null)
        {
            UI.MessageLine(TEXT.MESSAGE("JobIsFinal"));
            return;
        }
        Panel_JobChangingConfirm confirm = UI.GetPanel<Panel_JobChangingConfirm>();
        confirm.NextJobName = mNext.Name;
        confirm.Init(PLAYER.CurrentActor.jobData.GetString("JobName"), mNext.JobName);
        confirm.SetVisible(true);
    }

    private void OnSwitchClick(GameObject go)
    {
        JobChangingManager.SwitchList();
        Invalidate();
    }
}
