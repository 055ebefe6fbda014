// The skill inventory mode in which each slot
// change is its own request (the normal skill bar).
public static class eSKILL_INVENTORY_MODE
{
    public const PLAYER.InventoryMode OUTPUT = PLAYER.InventoryMode.Normal;
}
