// Plays the actor's current skill, then returns to idle.
using Util;

public class State_Skill : IFsm
{
    private float m_length;

    protected override void Start(CharacterState prevState)
    {
        m_length = actor.PlaySkillAnim(actor.Skill_Id, true);
        actor.PlaySkill(actor.Skill_Id);
    }

    protected override void Update(float deltaTime)
    {
        if (ElapsedTime >= m_length)
            actor.ChangeState(CharacterState.IDLE);
    }
}
