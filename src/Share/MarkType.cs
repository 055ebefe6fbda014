/*
 * Quest marker states with NONE at 0, so a fresh value shows no mark.
 */
namespace Share
{
    public enum MarkType
    {
        NONE = 0,
        QUEST_AVAIABLE = 1,
        QUEST_PROGRESS = 2,
        QUEST_COMPLETE = 3,
    }
}
