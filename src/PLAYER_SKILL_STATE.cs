// What Actor.m_is_playingskill holds.
public enum PLAYER_SKILL_STATE
{
    NONE,
    SKILL,
    ATTACK,
    MOUNT,
}
