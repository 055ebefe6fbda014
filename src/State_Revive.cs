// An actor being born or revived plays the revive, then idles.
using Util;

public class State_Revive : IFsm
{
    private const float ReviveTime = 1f;

    protected override void Start(CharacterState prevState)
    {
        actor.PlayRevive();
    }

    protected override void Update(float deltaTime)
    {
        if (ElapsedTime >= ReviveTime)
            actor.ChangeState(CharacterState.IDLE);
    }
}
