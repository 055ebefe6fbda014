// The whole job line of the current branch
// beside the character panel, the current job marked.
using UnityEngine;

public class Panel_JobChangingSystem : IPanel
{
    private UILabel mList;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_JobChangingSystem>(this);
        mList = transform.FindChild("Label_List").GetComponent<UILabel>();
    }

    protected override void OnOpen()
    {
        JobChangingManager.Init();
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        string text = string.Empty;
        foreach (JobChangingInfo info in JobChangingManager.CurList)
            text += (info.IsPlayerCurJob ? "> " : "  ") + info.JobName + "\n";
        mList.text = text;
    }
}
