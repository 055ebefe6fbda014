// Currency ids of the buy-coin prompt (same numbers as CurrenciesType).
public enum RewardCurencise
{
    NONE = 0,
}
