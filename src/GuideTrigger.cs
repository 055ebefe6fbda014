// When a tutorial guide starts (missing from the tree): StartType 0 when the function of Limit row
// LimitReq is open, 1 while quest TaskReq is taken and not done, 2 when quest TaskReq is done.
public class GuideTrigger
{
    public int StartType;
    public int TaskReq;
    public int LimitReq;

    public bool Check()
    {
        Quest quest;
        if (StartType == 0)
            return Util.Verification.Verify(LimitReq, PLAYER.CurrentActor);
        if (!QuestManager.questDic.TryGetValue(TaskReq, out quest))
            return false;
        return StartType == 2 ? quest.IsComplete : !quest.IsComplete;
    }
}
