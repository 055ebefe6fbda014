// Shop ids by kind; NewGift is the time-limited gift shop (PLAYER.Shoplist[15]).
public enum ShopType
{
    NewGift = 15,
}
