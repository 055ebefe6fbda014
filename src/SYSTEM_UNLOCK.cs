// The Limit rows that open a system.
public enum SYSTEM_UNLOCK
{
    REINFORCE = 12,
}
