// One property line of a monster card (name, icon, value, whether it is active).
public interface IMonsterProperty
{
    int ID { get; }
    string AtlasName { get; }
    string Name { get; }
    string Icon { get; }
    int Value { get; }
    bool IsEnable { get; }
}
