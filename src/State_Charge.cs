// The actor rushes along its skill path to Info.dPos.
using Util;

public class State_Charge : IFsm
{
    protected override void Start(CharacterState prevState)
    {
        actor.OnSkillMoveStart();
    }

    protected override void Update(float deltaTime)
    {
        actor.OnMove(deltaTime);
        if (actor.CheckMoveEnd())
            actor.ChangeState(CharacterState.IDLE);
    }
}
