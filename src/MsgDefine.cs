// Named values of server message fields (pet state, dungeon kinds).
public class MsgDefine
{
    public enum COMMON
    {
        SUMMON_PET = 2,
    }

    public enum DungeonType
    {
        // The camp battle dungeon (no auto-hunt, FrameWork_Zone).
        CAMPBATTLE = 20,
    }
}
