// One candidate of the camp leader election, who can be voted for.
using Message.Server.Game.Protocol.ZC;
using static NET;

public class CampCandidates
{
    public int Uid;
    public string Name;
    public int Job;
    public int Power;
    public int VoteCnt;
    public string Family;
    public int Prestige;
    Callback_Request<PKS_ZC_CAMP_VOTE> voteCallback;

    public CampCandidates(PKS_ZC_CAMP_CANDIDATES pc)
    {
        Uid = pc.Uid;
        Name = pc.Name;
        Job = pc.Job;
        Power = pc.Power;
        VoteCnt = pc.VoteCnt;
        Family = pc.Family;
        Prestige = pc.Prestige;
    }

    public void Vote(Callback_Request<PKS_ZC_CAMP_VOTE> callback)
    {
        // The candidate is recorded in CampManager.curCandidates and the callback is kept for
        // OnVote; a second Vote before the reply replaces the stored callback.
        CampManager.curCandidates = this;
        voteCallback = callback;
        GAME_REQ.Request_CampVote(Uid);
    }

    public void OnVote(PKS_ZC_CAMP_VOTE msg)
    {
        // Every non-success result shows the no-votes-left message, leaves VoteCnt unchanged and
        // skips the callback.
        if (msg.Result != PKS_ZC_CAMP_VOTE.RESULT.SUCCESS)
        {
            UI.FloatingBox(TEXT.MESSAGE("CampVoteNoTimes"), 100);
            return;
        }
        // The count is taken from the server reply rather than incremented locally.
        VoteCnt = msg.VoteCnt;
        if (voteCallback != null)
            voteCallback(msg);
    }
}
