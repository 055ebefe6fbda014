// The chat channel kinds (values are tab indices and channel ids).
public class DEF_CHAT
{
    public enum Type
    {
        Camp = 0,
        System = 1,
        Notice = 2,
        Team = 3,
        Family = 4,
        Map = 5,
        All = 6,
        Personal = 7,
    }
}
