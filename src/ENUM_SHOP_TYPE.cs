// Shop id that Widget_Function opens the shop panel with.
public enum ENUM_SHOP_TYPE
{
    normal = 1,
}
