// Whom a skill of the client-run battle aims at.
namespace ServerBattle
{
    public class SkillTargetInfo
    {
        public Util.TYPE targetType;
        public int targetUid;
    }
}
