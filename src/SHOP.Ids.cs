// Shop ids (rows of the ShopManager table) that the shop panels compare against.
public enum SHOP
{
    NORMAL = 1,
    SHENGJITUZHI = 3,
    CARNIVAL = 15,
    LOVER = 16,
    LOVERAVATAR = 17,
}
