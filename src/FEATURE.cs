// Limit table ids of functions that the shop checks before opening (Util.Verification).
public enum FEATURE
{
    EXCHANGE_COIN = 130,
}
