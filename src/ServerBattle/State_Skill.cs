/*
 * Drives a character while a skill plays. Start reads the skill's move type, target flag and hold
 * time, and for "charge" skills resolves a target and a charge destination. Update counts down the
 * hold time and the pre-charge delay, sends the charge move once the delay runs out, and switches
 * to MOVE when the hold time ends. End sends the charge move if it never went out, releases the
 * target when entering MOVE or CONTROL_FORBID, and clears the charge settings. The sent flag,
 * destination and speed scale set in Start are shared with Update, End and BroadCastMove.
 */
using System.Text;
using Util;
using DataProperty;
namespace ServerBattle
{
    /// <summary>
    /// 技能釋放後的控制
    /// </summary>
    public class State_Skill : IServerFsm
    {
        /// <summary>
        /// 技能持續時間
        /// </summary>
        private float playSkillTime = 0;              
        /// <summary>
        /// Row from the SkillSpecial table, reloaded by GetWaitTime on each charge start; null when
        /// the skill has no row.
        /// </summary>
        private DataProperty.Data mSpecialData = null;                                            
        /// <summary>
        /// Keeps the charge move to a single broadcast across Start, Update and End.
        /// </summary>
        private bool mHasSendCharge = false;
        private Vec2 mChargeDestPos = new Vec2();

        /// <summary>
        /// 衝刺延遲時間
        /// </summary>
        private float charge_wait_time = 0.5f;

        private float mSpeedScale;

        /// <summary>
        /// Gap left between the charger and its target; replaced by DisToTarget when a SkillSpecial
        /// row exists.
        /// </summary>
        private float m_range = 1.5f;

        private FieldObject target;

        /// <summary>
        /// 移動類型
        /// </summary>
        string movetype = "";

        /// <summary>
        /// 是否需要目標
        /// </summary>
        int IsNeedTarget = 0;
        public State_Skill()
            : base()
        {
        }

        protected override void Start(Util.CharacterState prevState)
        {
            if (character.questSkillStreamList.Count != 0)
            {
                character.IteratorDeal();
            }
            int skillId = character.Packet_Skill.skill_id;
            Skill skill = SkillLibrary.GetSkill(skillId);
            movetype = skill.GetString("MoveType");
            IsNeedTarget = skill.GetInt("IsNeedTarget");
            playSkillTime = skill.HoldTime;

            if (movetype == "charge")
            {
                mHasSendCharge = false;
                GetWaitTime(out charge_wait_time, skillId);
                target = null;
                SkillTargetInfo targetInfo = character.GetSkillTargetId(skill);
                if (targetInfo != null && targetInfo.targetUid != 0)
                {
                    target = character.GetNearbyFieldObject((int)targetInfo.targetType,targetInfo.targetUid);
                }
                if (target == null)
                {
                    // Marked as sent so End does not broadcast a charge move when there is no
                    // target.
                    mHasSendCharge = true;
                    character.ChangeState(CharacterState.MOVE, false);
                    return;
                }

                // A destination already set on the character is kept as is.
                if (character.ChargeDestination == null
                    && target != null)
                {   
                    if (mSpecialData != null)
                    {
                        m_range = mSpecialData.GetFloat("DisToTarget");
                    }
                    // With the target 5 away and a range of 1.5, dis is 3.5 and the destination
                    // comes from GetSkillTargetDestination2; at 1 away, dis is -0.5 and the
                    // charger goes to the target's own position.
                    double dis = Vec2.GetRange(character.Position, target.Position) - m_range;
                    if (dis > 0)
                    {
                        character.ChargeDestination = skill.GetSkillTargetDestination2(character, target.Position, dis);
                    }
                    else
                    {
                        character.ChargeDestination = new Vec2(target.Position.x, target.Position.y);
                    }
                }

                // The delay is added to the hold time, so a hold of 1.0 with a delay of 0.5 keeps
                // the skill state for 1.5.
                playSkillTime += charge_wait_time;
                // Coordinates are copied because End sets ChargeDestination to null.
                mChargeDestPos.x = character.ChargeDestination.x;
                mChargeDestPos.y = character.ChargeDestination.y;
                mSpeedScale = character.ChargeSpeedScale;
            }
        }
        protected override void Update(float deltaTime)
        {
            if (playSkillTime > 0)
            { 
                if (movetype == "charge")
                {
                    // Both timers drop only after this check, so the move goes out on the first
                    // Update after the delay falls below zero.
                    if (!mHasSendCharge
                        && charge_wait_time < 0)
                    {
                        mHasSendCharge = true;
                        BroadCastMove();
                    }
                }
            }
            else
            {
                character.ChangeState(CharacterState.MOVE,false);
            }
            playSkillTime -= deltaTime;
            charge_wait_time -= deltaTime;
        }

        protected override void End(Util.CharacterState nextState)
        {
            if (movetype == "charge" && !mHasSendCharge)
            {
                BroadCastMove();
            }

            if (nextState == CharacterState.MOVE
                || nextState == CharacterState.CONTROL_FORBID)
            {
                if (character.type == Util.TYPE.CHAR && nextState != CharacterState.DIE)
                {
                    character.ReleaseTarget();
                }
            }

            // Timers and charge settings are reset for the next skill.
            charge_wait_time = 0;
            character.ChargeDestination = null;
            character.Movetype = MoveType.COMMON;
        }


        /// <summary>
        /// Places the character on the destination at once, starts the move with the stored speed
        /// scale, then broadcasts it.
        /// </summary>
        private void BroadCastMove()
        {
            character.SetDestination(mChargeDestPos, MoveType.CHARGE);
            character.Position = mChargeDestPos;
            character.OnMoveStart(mSpeedScale);
            character.BroadCastMove();
        }

        private void GetWaitTime(out float delayTime, int skillID)                    
        {
            // 0.5 is used when the skill has no SkillSpecial row.
            delayTime = 0.5f;
            mSpecialData = DataListManager.inst.GetData("SkillSpecial", skillID);
            if (mSpecialData != null)
            {
                delayTime = mSpecialData.GetFloat("PreAnimTime");             
            }
        }
    }
}
