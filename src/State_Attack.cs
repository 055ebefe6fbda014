/*
 * Runs one attack swing for any actor and, for the local player, decides whether the combo
 * continues. Start picks the animation (from the current attack data for player characters, atk or
 * atk2 for others), plays it and stores its length; Update waits for that length and returns to
 * IDLE. For the local player the BreakAnimTime window splits the swing: before it only a timestamp
 * is taken, after it CheckContinueAttack reads queued moves, a long press or attack messages newer
 * than that timestamp to advance the combo.
 */
using DataProperty;
using Util;
using UnityEngine;

public class State_Attack : IFsm
{
    private float m_attack_time = 0.0f;
    private float m_animLength;
    private float m_interrupt;
    private float m_interrupTimeStamp;

    protected override void Start(CharacterState prevState)
    {
        if (actor.Info.isBoss)
        {
            if (actor.TargetActor != null && actor.TargetActor.IsMyActor)
            {
                // Camera shake happens only when a boss attacks the local player's actor, using
                // the boss's Monster row found by jobID.
                Data data = DataListManager.inst.GetData("Monster", actor.Info.jobID);
                actor.CheckCameraShake_BossAtk(data);
            }
        }

        string anim = string.Empty;
        if (actor.Info.isPc)
        {
            Data data = actor.Info.AttackInfo.CurData;
            anim = data.GetString("AnimationName");
            // Update accepts combo input only once ElapsedTime reaches this break time.
            m_interrupt = data.GetFloat("BreakAnimTime");
            if (actor.IsItemEffVisible())
            {
                actor.SetWeaponEffVisible(false, false);
            }
        }
        else
        {
            anim = actor.isATK_2 == true ? "atk2" : "atk";
        }
        actor.mAnimator.speed = 1.0f;
        m_animLength = actor.PlayAnim(anim, true);

        if (actor.Info.AttackInfo.CurData != null)
        {
            actor.PlaySkill(actor.Info.AttackInfo.CurID);
        }

        if (actor.IsMyActor)
        {
            // Zero means no stamp yet; Update sets it on the first frame before the break time.
            m_interrupTimeStamp = 0f;
        }
        if (actor.TargetActor != null)
        {
            if (actor.Info.IsMonster || actor.Info.isPet)
            {
                actor.SetForward(actor.Pos, actor.TargetActor.Pos);
            }
        }
    }

    protected override void Update(float deltaTime)
    {
        if (actor.Info.isPc)
        {
            // Example: break time 0.3 and length 0.8 give a stamp on the first frame, combo checks
            // from 0.3 until 0.8, then IDLE.
            if (ElapsedTime >= m_interrupt)
            {
                if (ElapsedTime >= m_animLength)
                {
                    //퀘스트에서 버튼 누르고 있으면 다시 공격 시작
                    if (actor.IsMyActor && PLAYER.curQuestInfo != null && PLAYER.curQuestInfo.Pressed == true)
                    {
                        // While the quest button is held the state stays as it is and this check
                        // repeats next frame.
                        return;
                    }
                    if (actor.IsMyActor)
                    {
                        actor.Info.AttackInfo.BackToFirID();
                    }
                    actor.ChangeState(CharacterState.IDLE);
                }
                else if (actor.IsMyActor)
                {
                    this.CheckContinueAttack();
                }
            }
            else
            {
                if (actor.IsMyActor)
                {
                    if (m_interrupTimeStamp == 0f)
                    {
                        m_interrupTimeStamp = Time.time;
                    }
                }
            }
        }
        else
        {
            if (ElapsedTime >= m_animLength)
            {
                actor.ChangeState(CharacterState.IDLE);
            }
        }
    }

    private void CheckContinueAttack()
    {
        // A queued move takes priority over further attacks: the move queue is emptied, the combo
        // ID still advances and the actor leaves to IDLE.
        lock (PLAYER.LocalMoveQueue)
        {
            if (PLAYER.LocalMoveQueue.Count > 0)
            {
                PLAYER.CurrentActor.isSkillStand = false;
                PLAYER.LocalMoveQueue.Clear();

                actor.Info.AttackInfo.CurID = actor.Info.AttackInfo.GetNextID();

                actor.ChangeState(CharacterState.IDLE);

                return;
            }
        }

        //누르고 있으면
        if (PLAYER.CurrentActorInfo.AttackInfo.IsLongPressed)
        {
            this.ChangeToNextAttack();
        }
        else
        {
            lock (PLAYER.LocalAtkQueue)
            {
                bool dirtyClear = false;
                // Only attack messages stamped after the break stamp count and older ones are
                // discarded; the first newer one advances the combo and clears the queue, which
                // ends the loop.
                while (PLAYER.LocalAtkQueue.Count > 0)
                {
                    PLAYER.AtkMsg atkMsg = PLAYER.LocalAtkQueue.Dequeue();

                    if (atkMsg.TimeStamp > m_interrupTimeStamp)
                    {
                        ChangeToNextAttack();
                        dirtyClear = true;
                        PLAYER.LocalAtkQueue.Clear();
                    }
                }
                //아니라면 아무일도 안일어남
                if (!dirtyClear)
                {
                    // Without new input this runs on each frame after the break time, resetting
                    // the combo to its first ID.
                    actor.isSkillStand = false;
                    actor.Info.AttackInfo.BackToFirID();
                }
            }
        }
    }

    protected override void End(CharacterState nextState)
    {
        if (!actor.IsLegacy)
        {
            actor.mAnimator.speed = 1.0f;
        }
    }


    private void ChangeToNextAttack()
    {
        // The ID is advanced first so the attack data is already switched when
        // PLAYER.ChangeToAttackNext runs.
        actor.Info.AttackInfo.CurID = actor.Info.AttackInfo.GetNextID();
        PLAYER.ChangeToAttackNext();
    }
}
