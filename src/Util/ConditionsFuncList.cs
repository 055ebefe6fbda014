// Limit ids of functions checked by name.
namespace Util
{
    public enum ConditionsFuncList
    {
        FunctionFamilyDungeon = 100,
    }
}
