// A material that a recipe needs: the item, how many are needed and how many are held.
public interface INeedMaterial
{
    IItems Material { get; }
    int NeedCount { get; set; }
    int CurrentCount { get; }
    bool CanCombine { get; }
}
