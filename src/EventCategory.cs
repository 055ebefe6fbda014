// Activity table rows that the code names.
public enum EventCategory
{
    TeamBossDungeon = 2,
}
