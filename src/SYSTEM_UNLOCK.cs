// Stands in for the missing SYSTEM_UNLOCK: the Limit rows that open a system.
public enum SYSTEM_UNLOCK
{
    REINFORCE = 12,
}
