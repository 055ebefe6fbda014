// The teleport. Start: the local player vanishes and asks
// for the zone in PLAYER.WrapToWorldMapIndex (and stands again if no zone came in 10 s);
// Process: the actor arrives in the new zone.
using Share;
using Util;

public class State_Wrap : IFsm
{
    private const float WrapTime = 1.5f;
    private bool m_sent;

    protected override void Start(CharacterState prevState)
    {
        m_sent = false;
        actor.PlayAnim(actor.Info.WrapInfo == Actor_Info.QuestWrapStatus.Process ? "ChuanSong02" : "ChuanSong01", true);
    }

    protected override void Update(float deltaTime)
    {
        if (m_sent && ElapsedTime > WrapTime + 10f && actor.Info.WrapInfo == Actor_Info.QuestWrapStatus.Process)
        {
            actor.Info.WrapInfo = Actor_Info.QuestWrapStatus.None;
            actor.CheckNextAfterWrap();
        }
        if (ElapsedTime < WrapTime || m_sent)
            return;
        m_sent = true;
        if (actor.IsMyActor && actor.Info.WrapInfo == Actor_Info.QuestWrapStatus.Start && PLAYER.WrapToWorldMapIndex != -1)
        {
            actor.Info.WrapInfo = Actor_Info.QuestWrapStatus.Process;
            NET.GAME_REQ.MoveZone(PLAYER.WrapToWorldMapIndex, 0);
            PLAYER.WrapToWorldMapIndex = -1;
            return;
        }
        actor.Info.WrapInfo = Actor_Info.QuestWrapStatus.None;
        actor.CheckNextAfterWrap();
    }
}
