using DataProperty;

/// <summary>
/// One cost of a pet action (gold, an item card or a pet) and how many it takes. Id 3 is gold.
/// </summary>
public class PetMaterial
{
    public int Id { get; private set; }
    public int Count { get; private set; }
    public string Name { get; private set; }
    public string AtlasName { get; private set; }
    public string IconName { get; private set; }

    public PetMaterial(int id, int count)
    {
        Id = id;
        Count = count;
        Data card = DataListManager.inst.GetData("Card", id);
        Data pet = card == null ? DataListManager.inst.GetData("Pet", id) : null;
        if (card != null)
        {
            Name = card.GetString("ItemName");
            AtlasName = card.GetString("AtlasName");
            IconName = card.GetString("icon");
        }
        else if (pet != null)
        {
            Name = pet.GetString("PetName");
            AtlasName = pet.GetString("AtlasName");
            IconName = pet.GetString("IconName");
        }
        else
        {
            Name = TEXT.LABEL("Gold");
            AtlasName = string.Empty;
            IconName = string.Empty;
        }
    }
}
