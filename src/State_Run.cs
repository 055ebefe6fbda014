// The actor walks its path to Info.dPos, then goes idle.
using Util;

public class State_Run : IFsm
{
    protected override void Start(CharacterState prevState)
    {
        actor.OnMoveStart();
    }

    protected override void Update(float deltaTime)
    {
        actor.OnMove(deltaTime);
        if (actor.CheckMoveEnd())
        {
            actor.OnMoveEnd();
            actor.ChangeState(CharacterState.IDLE);
        }
    }
}
