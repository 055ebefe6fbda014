// A needed count of one material.
public class NeedMaterial : INeedMaterial
{
    private int needCount;
    private IItems material;

    public NeedMaterial(int needCount, IItems material)
    {
        this.needCount = needCount;
        this.material = material;
    }

    public IItems Material
    {
        get { return material; }
    }

    public int NeedCount
    {
        get { return needCount; }
        // The count can be changed after construction.
        set { needCount = value; }
    }

    public bool CanCombine
    {
        // True only when the material is a Share.CardInfo that can combine. Any other item, or a
        // null material, gives false.
        get
        {
            Share.CardInfo card = material as Share.CardInfo;
            return card != null && card.CanCombine;
        }
    }

    public int CurrentCount
    {
        // A null material counts as 0.
        get { return material == null ? 0 : material.CurrentCount; }
    }
}
