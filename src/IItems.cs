// An item the player holds, counted in the bag.
public interface IItems : DropInfo
{
    int ID { get; }
    int Quality { get; }
    int CurrentCount { get; }
}
