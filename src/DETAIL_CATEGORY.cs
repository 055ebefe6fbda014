// The Card table's Type of an item; 4 is equipment (weapons and armour).
public enum DETAIL_CATEGORY
{
    WEAPON = 4,
}
