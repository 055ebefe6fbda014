/*
 * Each closed Id<T> type has its own static uint, which starts at 0.
 */
namespace Engine.Foundation
{
    public static class Id<T>
    {
        public static uint Value;
    }
}
