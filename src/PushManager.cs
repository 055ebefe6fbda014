// The device's local notifications, which this host does not have,
// so there is no push list to fetch or schedule.
public class PushManager
{
    private static readonly PushManager mInst = new PushManager();

    public static PushManager Inst
    {
        get { return mInst; }
    }

    public void GetPushList()
    {
    }

    public void UpdatePush()
    {
    }
}
