// The launcher's server-state poll (Launcher.LoadServerFile,
// which nothing calls); server states come with the barrack's server list.
public class ServerStateManager
{
    private static readonly ServerStateManager mInstance = new ServerStateManager();

    public static ServerStateManager GetInstance()
    {
        return mInstance;
    }

    public void RequestServerState()
    {
    }
}
