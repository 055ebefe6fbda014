/// <summary>
/// One monster of the handbook, read from its "MonsterCardList" row.
/// </summary>
public class MonsterInfo
{
    /// <summary>
    /// id comes from data.ID, not from a named column, unlike every other field here.
    /// </summary>
    public int id;
    public string monster_name;
    public string icon_name;
    public int level;
    public int basic_str;
    public int basic_int;
    public int basic_con;
    public int basic_luck;
    public string attr1;
    public string attr2;
    public string mongrade;
    public string map;

    /// <summary>
    /// Each field is read by column name from the one row. Several column names differ from the
    /// field names: mongrade comes from "Dungeon", and basic_str from "Str".
    /// </summary>
    public MonsterInfo(DataProperty.Data data)
    {
        id = data.ID;
        monster_name = data.GetString("MonsterName");
        icon_name = data.GetString("IconName");
        level = data.GetInt("Level");
        basic_str = data.GetInt("Str");
        basic_int = data.GetInt("Int");
        basic_con = data.GetInt("Con");
        basic_luck = data.GetInt("Luck");
        attr1 = data.GetString("Attr1");
        attr2 = data.GetString("Attr2");
        mongrade = data.GetString("Dungeon");
        map = data.GetString("Map");
    }
}
