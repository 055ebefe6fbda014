// The states of an actor's state machine.
namespace Util
{
    public enum CharacterState
    {
        IDLE,
        RUN,
        CHASE,
        ATTACK,
        DEAD,
        SKILL,
        WRAP,
        CHARGE,
        KNOCKFLY,
        REVIVE,
        POSE,
        MOVE,
        DIE,
        CONTROL_FORBID,
    }
}
