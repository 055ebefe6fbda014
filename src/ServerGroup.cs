// A named group of servers in the server list; ID 9999 is the recent-servers group.
using System.Collections.Generic;

public class ServerGroup
{
    public const int RecentID = 9999;

    public int ID;
    public string Name = string.Empty;
    public Dictionary<int, ServerItem> Items = new Dictionary<int, ServerItem>();
}
