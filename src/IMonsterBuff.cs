// One skill (buff) line of a monster card.
public interface IMonsterBuff
{
    int ID { get; }
    string AtlasName { get; }
    string Icon { get; }
    string Description { get; }
    string Caption { get; }
    int Value { get; }
    bool IsEnable { get; }
}
