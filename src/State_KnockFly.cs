// The actor is thrown back along its path, then stands up.
using Util;

public class State_KnockFly : IFsm
{
    protected override void Start(CharacterState prevState)
    {
        actor.movetype = "knockfly";
        actor.OnSkillMoveStart();
        actor.PlayAnim("hit", true);
    }

    protected override void Update(float deltaTime)
    {
        actor.OnMove(deltaTime);
        if (actor.CheckMoveEnd())
            actor.ChangeState(CharacterState.IDLE);
    }

    protected override void End(CharacterState nextState)
    {
        actor.movetype = string.Empty;
    }
}
