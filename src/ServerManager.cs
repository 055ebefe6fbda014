// The server list that Config.ParserServerList fills (Clear, Add),
// the current and recent servers, and the recommended one.
using System.Collections.Generic;

/// <summary>
/// Holds the server list by id and by group name, filled through Clear and Add, plus the queue of
/// recent server ids. Add links each item to its group, creating the group by name on first use.
/// InitRecentList rebuilds a recent group from RecentList whenever the list or the queue changes.
/// UpdateServerList also replaces CurServer with the newly added item that has the same id.
/// </summary>
public class ServerManager
{
    static ServerManager mInstance;
    public static ServerManager Instance
    {
        get
        {
            // Created on first access.
            if (mInstance == null) mInstance = new ServerManager();
            return mInstance;
        }
    }

    public Dictionary<int, ServerItem> Items = new Dictionary<int, ServerItem>();
    public Dictionary<string, ServerGroup> Groups = new Dictionary<string, ServerGroup>();
    public Queue<int> RecentList = new Queue<int>();
    public ServerItem CurServer;
    public ServerItem LastLogin;
    public int RecommandId;
    public bool IsOpen = true;

    public void Clear()
    {
        Items.Clear();
        Groups.Clear();
    }

    public void Add(ServerItem item, int groupId, string groupName)
    {
        ServerGroup group;
        // Groups are keyed by name, so a later groupId under a name that is already known is
        // ignored.
        if (!Groups.TryGetValue(groupName, out group))
        {
            group = new ServerGroup { ID = groupId, Name = groupName };
            Groups.Add(groupName, group);
        }
        item.Group = group;
        group.Items[item.ID] = item;
        Items[item.ID] = item;
        // RecommandId 0 means none is chosen yet, so the first recommended server added wins.
        if (item.Recommand && RecommandId == 0) RecommandId = item.ID;
    }

    public ServerItem GetRecommand()
    {
        ServerItem item;
        // The stored id is tried first, then the first recommended server that is not hidden, then
        // any server at all. Null comes back only for an empty list.
        if (Items.TryGetValue(RecommandId, out item)) return item;
        foreach (ServerItem i in Items.Values)
            if (i.Recommand && !i.Hide) return i;
        foreach (ServerItem i in Items.Values)
            return i;
        return null;
    }

    public void UpdateServerList()
    {
        // Points CurServer at the freshly parsed object so later reads see its new fields.
        if (CurServer != null && Items.ContainsKey(CurServer.ID)) CurServer = Items[CurServer.ID];
        InitRecentList();
    }

    public void InitRecentList()
    {
        ServerGroup recent = null;
        foreach (ServerGroup g in Groups.Values)
            if (g.ID == ServerGroup.RecentID) recent = g;
        // A recent group is only created once the queue holds ids, and it is named by the
        // RecentServer label.
        if (recent == null)
        {
            if (RecentList.Count == 0) return;
            recent = new ServerGroup { ID = ServerGroup.RecentID, Name = TEXT.LABEL("RecentServer") };
            Groups[recent.Name] = recent;
        }
        recent.Items.Clear();
        // Queued ids that are no longer in Items are left out of the group.
        foreach (int id in RecentList)
            if (Items.ContainsKey(id)) recent.Items[id] = Items[id];
    }

    public void OnRecServerList()
    {
        InitRecentList();
    }

    public void AddRecent(int id)
    {
        // Duplicates are not checked, so the same id can be queued twice.
        RecentList.Enqueue(id);
        InitRecentList();
    }

    public void MoveToEnd(int id)
    {
        // Removes the first occurrence of id, if any, and appends it. For example, the queue 3,5,7
        // with id 5 becomes 3,7,5, and an id not yet queued is simply added at the end.
        var rest = new List<int>(RecentList);
        rest.Remove(id);
        rest.Add(id);
        RecentList = new Queue<int>(rest);
        InitRecentList();
    }
}
