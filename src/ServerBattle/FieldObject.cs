// An actor as the client-run battle keeps it.
using System.Collections.Generic;
using Message.Server.Game.Protocol.CZ;
using Util;

namespace ServerBattle
{
    /// <summary>
    /// Wraps an Actor for the battle, copying its id, kind and position, and runs a small state
    /// machine in which each CharacterState maps to one IServerFsm. ChangeState ends the current
    /// state object and starts the next. The constructor registers the MOVE and SKILL states and
    /// enters MOVE. SetDestination stores a destination and move type, and BroadCastMove pushes
    /// that destination to the actor.
    /// </summary>
    public class FieldObject
    {
        public TYPE type;
        public int uid;
        public Vec2 Position = new Vec2();
        public Vec2 ChargeDestination;
        public float ChargeSpeedScale = 1f;
        public MoveType Movetype = MoveType.COMMON;
        public PKS_CZ_CHARACTER_SKILL Packet_Skill;
        public List<int> questSkillStreamList = new List<int>();
        public Actor actor;
        private Vec2 m_destination;
        private FieldObject m_target;
        private IServerFsm m_fsm;
        private Dictionary<CharacterState, IServerFsm> m_states = new Dictionary<CharacterState, IServerFsm>();

        public FieldObject(Actor actor)
        {
            this.actor = actor;
            uid = actor.Info.id;
            // The flags are checked in order, so an actor marked both pc and pet counts as CHAR,
            // and one with none of them is a MONSTER.
            type = actor.Info.isPc ? TYPE.CHAR : actor.Info.isPet ? TYPE.PET : actor.Info.isDerive ? TYPE.DERIVE : TYPE.MONSTER;
            Position = new Vec2(actor.Pos.x, actor.Pos.y);
            AddState(CharacterState.MOVE, new State_Wait());
            AddState(CharacterState.SKILL, new State_Skill());
            // m_fsm is still null here, so State_Wait starts with MOVE reported as the previous
            // state.
            ChangeState(CharacterState.MOVE, false);
        }

        private void AddState(CharacterState state, IServerFsm fsm)
        {
            // Each state object gets its owner and its own state key so it can report them back to
            // ChangeState.
            fsm.character = this;
            fsm.state = state;
            m_states[state] = fsm;
        }

        public void ChangeState(CharacterState state, bool isForced)
        {
            IServerFsm next;
            // Unknown states are ignored. Re-entering the current state only happens with
            // isForced, which runs End and then Start again on the same object.
            if (!m_states.TryGetValue(state, out next) || (next == m_fsm && !isForced))
                return;
            // With no current state, the previous state reported is MOVE.
            CharacterState prev = m_fsm != null ? m_fsm.state : CharacterState.MOVE;
            if (m_fsm != null)
                m_fsm.OnEnd(state);
            m_fsm = next;
            m_fsm.OnStart(prev);
        }

        public void Update(float deltaTime)
        {
            if (m_fsm != null)
                m_fsm.OnUpdate(deltaTime);
        }

        public void IteratorDeal()
        {
            // Drops the oldest queued id. The list must not be empty, or RemoveAt throws.
            questSkillStreamList.RemoveAt(0);
        }

        public SkillTargetInfo GetSkillTargetId(Skill skill)
        {
            // Without a target the result is null, not an empty info.
            if (m_target == null)
                return null;
            return new SkillTargetInfo { targetType = m_target.type, targetUid = m_target.uid };
        }

        public FieldObject GetNearbyFieldObject(int targetType, int uid)
        {
            // The lookup goes through the shared ServerEntry by uid.
            return ServerEntry.inst.GetFieldObject(uid);
        }

        public void ReleaseTarget()
        {
            m_target = null;
        }

        public void SetDestination(Vec2 dest, MoveType moveType)
        {
            m_destination = dest;
            Movetype = moveType;
        }

        public void OnMoveStart(float speedScale)
        {
            ChargeSpeedScale = speedScale;
        }

        // The local actor follows the battle's move at once.
        public void BroadCastMove()
        {
            // The actor gets the destination as dPos and is forced into CHARGE, even if it is
            // already charging.
            if (actor != null && m_destination != null)
            {
                actor.Info.dPos = m_destination;
                actor.ChangeState(CharacterState.CHARGE, true);
            }
        }
    }
}
