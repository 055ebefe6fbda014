// Codes of the data tables' columns (Card.Type: fashion is the cash equipment).
namespace Share
{
    public static class TableCode
    {
        public static class Card
        {
            public enum TYPE
            {
                CASH_EQUIP = 1,
                EQUIP = 4,
            }
        }
    }
}
