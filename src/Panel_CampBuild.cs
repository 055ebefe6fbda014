// The camp build (gem acquisition) task window: the rest counts, the open time, and the accept button.
using System;

public class Panel_CampBuild : IPanel
{
    /// <summary>
    /// One-shot callback: OnAccept runs it after a successful accept and then clears it, so a
    /// caller must set it again before each accept it wants to hear about.
    /// </summary>
    public Action AcceptDone;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_CampBuild>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false); };
        UIEventListener.Get(transform.Find("Accept").gameObject).onClick = delegate { OnAccept(); };
        UIEventListener.Get(transform.Find("Commit").gameObject).onClick = delegate { OnCommit(); };
    }

    /// <summary>
    /// Counts are read again on every open, so the window shows current values without an explicit
    /// refresh.
    /// </summary>
    protected override void OnOpen()
    {
        transform.Find("Count").GetComponent<UILabel>().text = CampManager.AcquisitionCount.ToString();
        transform.Find("Blessing").GetComponent<UILabel>().text = CampManager.BlessingCount + "/" + CampManager.BlessingCntMax;
        transform.Find("OpenTime").GetComponent<UILabel>().text = CampManager.BuildOpenTime;
    }

    void OnCommit()
    {
        var quest = QuestManager.campBuildQuest;
        // No quest, an unfinished one and one already committed all get the same message and leave
        // the window open.
        if (quest == null || !quest.IsComplete || quest.isCommit)
        {
            UI.FloatingBox(TEXT.MESSAGE("CampBuildQuestIsNull"), 100);
            return;
        }
        NET.GAME_REQ.Request_CommitCampBuildQuest();
        SetVisible(false);
    }

    void OnAccept()
    {
        if (!CampManager.CanReceiveBuildMession())
        {
            UI.FloatingBox(TEXT.MESSAGE("CampBuildNotOpen"), 100);
            return;
        }
        // A refused accept closes nothing and shows no message here.
        if (!CampManager.ReceiveCampBuildQuest())
            return;
        SetVisible(false);
        if (AcceptDone != null)
        {
            AcceptDone();
            AcceptDone = null;
        }
    }
}
