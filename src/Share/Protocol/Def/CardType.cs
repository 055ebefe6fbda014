// Stands in for the missing Share.Protocol.Def.CardType: the Card table's Type as the action bar compares it.
namespace Share.Protocol.Def
{
    public enum CardType
    {
        Equipment = 4,
    }
}
