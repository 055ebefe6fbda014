namespace Share
{
    // Equipment slot indexes that the replies name (9 holds the quick-use potion).
    public enum ITEM_ES_POS
    {
        SET_SPOTION = 9,
    }
}
