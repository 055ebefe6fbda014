// The actor runs after its target until it is in reach.
using Util;

public class State_Chase : IFsm
{
    protected override void Start(CharacterState prevState)
    {
        if (actor.TargetActor == null)
        {
            actor.ChangeState(CharacterState.IDLE);
            return;
        }
        actor.OnChaseStart();
    }

    protected override void Update(float deltaTime)
    {
        if (actor.TargetActor == null || actor.OnChase(deltaTime))
            actor.ChangeState(actor.TargetActor != null ? CharacterState.ATTACK : CharacterState.IDLE);
    }
}
