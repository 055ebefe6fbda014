// Asks before the job change from the current
// job to NextJobName (a Job row name) and sends it (JobChangingInfo.Change).
using UnityEngine;

public class Panel_JobChangingConfirm : IPanel
{
    public string NextJobName;
    private UILabel mText;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_JobChangingConfirm>(this);
        mText = transform.FindChild("Label_Text").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Button_Yes").gameObject).onClick += OnYesClick;
        UIEventListener.Get(transform.FindChild("Button_No").gameObject).onClick += go => SetVisible(false);
    }

    public void Init(string curJobName, string nextJobName)
    {
        mText.text = curJobName + " -> " + nextJobName;
    }

    private void OnYesClick(GameObject go)
    {
        JobChangingInfo info = new JobChangingInfo(DataProperty.DataListManager.inst.GetData("Job", NextJobName));
        if (!info.Change(OnChangeResult))
        {
            UI.MessageLine(TEXT.MESSAGE("JobChangeCondition"));
            return;
        }
        UI.Wait(true);
    }

    private void OnChangeResult(Message.Server.Game.Protocol.ZC.PKS_CC_CHANGEJOB msg)
    {
        UI.ReleaseWait();
        SetVisible(false);
        if (msg.result == Message.Server.Game.Protocol.ZC.PKS_CC_CHANGEJOB.ResultType.Success)
        {
            UI.SetVisiblePanel<Panel_JobPreview>(false);
            UI.SetVisiblePanel<Panel_JobChangingNew>(false);
            UI.MessageLine(TEXT.MESSAGE("JobChangeSuccess"));
        }
    }
}
