/*
 * Actor kinds with NONE at -1, so the default value 0 is PC and not NONE.
 */
namespace Share
{
    public enum ActorType
    {
        NONE = -1,
        PC = 0,
        MONSTER = 1,
        TRIGGER = 2,
        DERIVE = 3,
        PET = 4,
        APC = 5,
        VPC = 6,
        JPC = 7,
        JPCDERIVE = 8,
        GOODS = 9,
        ALL = 10,
        WEDDINGCHAR = 11,
    }
}
