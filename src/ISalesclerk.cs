// The clerk shown in a shop: portrait and greeting.
public interface ISalesclerk
{
    string Name { get; }
    string Icon { get; }
    string OpenWord { get; }
    string SellWord { get; }
}
