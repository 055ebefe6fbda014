// The death animation; the actor stays down until revived.
using Util;

public class State_Dead : IFsm
{
    protected override void Start(CharacterState prevState)
    {
        actor.PlayAnim("die", true);
    }
}
