// The kind of a field object in the client-run battle.
namespace Util
{
    public enum TYPE
    {
        CHAR,
        MONSTER,
        PET,
        DERIVE,
    }
}
