// One game server of the server list (Servers.xml).
public class ServerItem
{
    /// <summary>
    /// Load state of a server, held in StateInfo and Normal by default.
    /// </summary>
    public enum State
    {
        Normal = 0,
        Busy = 1,
        Crowed = 2,
        Download = 3,
        Close = 4,
    }

    public int ID;
    public int RealID;
    public string OpenTime = string.Empty;
    public string IP = string.Empty;
    public string Name = string.Empty;
    public int ChatServerID;
    public int PayServerID;
    public string Note = string.Empty;
    public State StateInfo = State.Normal;
    public bool Hide;
    /// <summary>
    /// ServerManager makes the first server added with this flag the recommended one.
    /// </summary>
    public bool Recommand;
    /// <summary>
    /// Set by ServerManager.Add to the group the server was added under.
    /// </summary>
    public ServerGroup Group;
}
