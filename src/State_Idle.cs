// The actor stands still (town or battle stance).
using Util;

public class State_Idle : IFsm
{
    protected override void Start(CharacterState prevState)
    {
        actor.PlayAnim(Singleton<MapManager>.inst.IsTown() ? "std" : "astd");
    }
}
