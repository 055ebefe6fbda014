// The project's WelfareSign (missing from the tree): one day of the monthly sign-in (table WelfareSign:
// ID = day, Reward, Times = VIP multiple). State 0 signed, 1 can sign (or make up), 2 not yet.
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using static NET;

public class WelfareSign
{
    Data mData;
    Callback_Request<PKS_ZC_SIGNING_DAILY> mCallback;

    public PLAYER.RewardInfo Reward;

    public WelfareSign(Data data)
    {
        mData = data;
        Reward = Welfare7Days.ParseRewards(data.GetString("Reward"))[0];
    }

    public int Id { get { return mData.ID; } }
    public int Times { get { return mData.GetInt("Times"); } }
    public int Count { get { return ZALVEROUtil.ToInt(Reward.Num); } }

    public int State
    {
        get { return Id <= PLAYER.ReceiveDaySign ? 0 : (Id == PLAYER.ReceiveDaySign + 1 && (Id <= PLAYER.MaxDaySign || PLAYER.ReparationDaySign > 0)) ? 1 : 2; }
    }

    // Past today's day of the month the claim is a make-up sign-in.
    public void Get(Callback_Request<PKS_ZC_SIGNING_DAILY> callback)
    {
        mCallback = callback;
        PLAYER.curSign = this;
        if (Id <= PLAYER.MaxDaySign)
            GAME_REQ.Request_Sign();
        else
            GAME_REQ.Request_SignReparation();
    }

    public void OnGet(PKS_ZC_SIGNING_DAILY msg)
    {
        if (mCallback != null)
            mCallback(msg);
        mCallback = null;
    }
}
