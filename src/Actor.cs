/*
 * Drives one on-screen character as a Unity component: a player, another player, a monster, an NPC
 * trigger, a pet, a derive or a goods object, as Info marks it. BuildActor, or the BuildActorAsync
 * coroutine, resolves the data rows for that kind and instantiates the model, its dummies,
 * equipment, mount and animation clips, then starts the state machine. States are requested
 * through ChangeState and take effect on the next UpdateFSM. Movement interpolates a 2D m_position
 * between path corners, and BindPosition copies it to the transform. Server damage results become
 * HitInfo entries queued by OnHit; ProcessHit applies them after their delay, updating hp and
 * effects and possibly calling OnDead.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using DataProperty;
using Util;
using Share;

public class Actor : UnityEngine.MonoBehaviour, Util.Conditions
{
    /// <summary>
    /// Label that CheckChangeState rewrites with the state name each time a new FSM state starts.
    /// </summary>
    public string CurrentState = string.Empty;

    /// <summary>
    /// Shared actor record that nearly every check in this class reads through Info; SetActorInfo
    /// replaces it before rebuilding the model.
    /// </summary>
    public Share.Actor_Info m_info = new Share.Actor_Info();

	public Share.Actor_Info Info{ get { return m_info; } }

    /// <summary>
    /// Row of the Action table for this actor's model type, resolved by BuildActor or
    /// BuildActorAsync. Collider size, label offsets, hit delays, the hit reaction time and the
    /// shader flags all come from it, so most view methods need it set first.
    /// </summary>
    public DataProperty.Data data;

	public string hairName; 

	UnityEngine.AnimationEvent soundevt;

    /// <summary>
    /// BuildActor fills only the table row that matches the actor kind (Job, Monster, NPC, Derive,
    /// Pet or Goods). The others stay null, so readers such as radius and GetAttackTime pick the
    /// row that matches Info.
    /// </summary>
    public DataProperty.Data jobData = null;

    public DataProperty.Data monsterData = null;

    public DataProperty.Data npcData = null;

    public DataProperty.Data deriveData = null;

    public DataProperty.Data petData = null;

    public DataProperty.Data GoodsData = null;

    public static int animAtkState = UnityEngine.Animator.StringToHash("Base Layer.atk");

    public static int animDeadState = UnityEngine.Animator.StringToHash("Base Layer.dead");

    /// <summary>
    /// Collision radius from the row for the actor kind, checked in the order PC, trigger, monster.
    /// Any other kind, or a missing row, gives 0. IsInRange adds it on both sides, so a radius of 0
    /// measures from the centre.
    /// </summary>
    public float radius { get 
    {
        if (m_info.isPc && jobData != null)
        {
                return jobData.GetFloat("Radius");
        }
        else if (m_info.IsTrigger && npcData != null)
        {
                return npcData.GetFloat("Radius");
        }
        else if (m_info.IsMonster && monsterData != null)
        {
                return monsterData.GetFloat("Radius");
        }

            return 0;
        } }

	/// <summary>
	/// Delay for this actor's hits. BuildActor reads it from the Action row for non-PCs, and
	/// CheckhHitDelay sets it per weapon type. BuildActor loads hitDelay2 only for bosses.
	/// </summary>
	public float hitDelay = 0.0f;

	public float hitDelay2 = 0.0f;

	/// <summary>
	/// Created only in BuildActor outside testScene. OnDeactivate clears it, so the build must have
	/// run before deactivation.
	/// </summary>
	public Queue<KeyValuePair<int, bool>> damages;

	public shader_mananger sm;

    public Actor target_inEditor;

    private bool m_is_legacy = false;

    private bool ms_is_legacy = false;

    /// <summary>
    /// True when the model's clip-list asset marks it as legacy Animation instead of Animator;
    /// PlayAnim and PlaySkillAnim branch on it.
    /// </summary>
    public bool IsLegacy { get { return m_is_legacy; } }

    public bool IsCollecting = false;

    public bool isTriggerWarp = false;

	/// <summary>
	/// Reads npcData, so it only works for triggers whose NPC row was loaded. It is true when that
	/// row's scName text contains MapID.
	/// </summary>
	public bool isTriggerDungeon { get { return npcData.GetString("scName").Contains ("MapID");} }

    public bool isTriggerBoss = false;

    public bool isNotAttack = false;

    public bool isNotSkill = false;

    public bool isNotUseItem = false;

    public bool isPowerful = false;

    public bool isSkillStart = false;

    public bool isSkillStand = false;

    public bool isSkillReady = false;

    public bool isCasting = false;

    public bool isCastingstart = false;

    public bool isLasting = false;

    public int skillNeedTarget;

    public bool isInvalidateBuff = false;

    public float tiemNotAttack = 0f;

    public float tiemNotMove = 0f;

    /// <summary>
    /// Update lowers this by 0.03 per call, not by elapsed time. Once it drops below 0, Update
    /// clears isNotSkill and resets it to 0. A value of 0.3 therefore lasts about ten frames at any
    /// frame rate.
    /// </summary>
    public float tiemNotSkill = 0f;

    public float tiemNotUseItem = 0f;

    public int hasPetNum;

    /// <summary>
    /// -1 means no collect. CheckSendCollectDone reports a collect only when the finishing skill_id
    /// equals this id.
    /// </summary>
    public int CollectSkillID = -1;

    public int CollectTargetID = -1;

	public bool isSTD_1 = false;

	public bool isATK_2 = false;

    public bool isPreviewModel = false;

	public bool Mount_isMove = false;

	public bool Mount_isStd = false;

	public GestureInputOnPhone Input;

    private int m_chaseTargetID;

    /// <summary>
    /// Animator layer that PlaySkillAnim uses for PCs.
    /// </summary>
    public int templayer;

    /// <summary>
    /// Starts at (-1,-1). BindPosition compares m_position with it to decide whether to move the
    /// transform.
    /// </summary>
    private Util.Vec2 m_last_position = new Util.Vec2(-1, -1);

    private DataProperty.Data actionData;

    /// <summary>
    /// True for PLAYER.CurrentActor, and also for any PC actor that carries the current character
    /// uid, even when PLAYER.CurrentActor is another object.
    /// </summary>
    public bool IsMyActor { get { return PLAYER.CurrentActor == this ||  (Info.isPc && Info.uid == PLAYER.current_character_uid);} }

    public bool IsMyTarget { get { return (PLAYER.CurrentActor != null && PLAYER.CurrentActor.TargetActor == this); } }

    /// <summary>
    /// State is the FSM state that is running; State_Reserved is the state requested through
    /// ChangeState that may not have started yet. Checking both makes these flags true from the
    /// moment a change is requested. For example, OnDead calls ChangeState(DEAD) and IsDead is
    /// already true before the next UpdateFSM.
    /// </summary>
    public bool IsDead { get { return State == CharacterState.DEAD || State_Reserved == CharacterState.DEAD; } }

    public bool IsMove { get { return State == CharacterState.RUN || State_Reserved == CharacterState.RUN; } }

    public bool IsRevive { get { return State == CharacterState.REVIVE || State_Reserved == CharacterState.REVIVE; } }

    public bool IsWrap { get { return State == CharacterState.WRAP|| State_Reserved == CharacterState.WRAP; } }

    public bool IsSkill { get { return State == CharacterState.SKILL || State_Reserved == CharacterState.SKILL; } }

    public bool IsAttack { get { return State == CharacterState.ATTACK || State_Reserved == CharacterState.ATTACK; } }

    public int ChaseTargetID { get { return m_chaseTargetID; } }

	/// <summary>
	/// The instantiated model prefab, parented under this transform. Both builds destroy the
	/// previous model before replacing it, so one model exists at a time.
	/// </summary>
	private UnityEngine.GameObject mObject = null;

	private UnityEngine.MeshRenderer mr = null;

    /// <summary>
    /// Cache from name to child transform for GetDummyByName. BuildActor puts in an empty
    /// dictionary after rebuilding the model, so transforms from the old model are not returned.
    /// </summary>
    private Dictionary<string, UnityEngine.Transform> dummy;

	/// <summary>
	/// Name of the last clip requested through PlayAnim or PlaySkillAnim; "NONE" until the first
	/// request. PlayAnim skips a request with the same name unless it is forced, BindWeapon reads
	/// it to choose the weapon dummies, and "buff" blocks Animator switches.
	/// </summary>
	public string m_current_animID = "NONE";

    public UnityEngine.Animation mAnimation = null;

	public UnityEngine.Animator mAnimator = null;

	/// <summary>
	/// Runtime controller whose clip slots the builds fill by clip name from the model's animation
	/// list. PlayAnim reads clip lengths from it, so an unknown name yields a length of 0.
	/// </summary>
	public UnityEngine.AnimatorOverrideController overrideController = null;

    private ZooAnimationEvent animEventController = null;

	public UnityEngine.Animation mSkillAnimation = null;

	public UnityEngine.Animator mSkillAnimator = null;

	public UnityEngine.AnimatorOverrideController overrideSkillController = null;

    private ZooAnimationEvent animSkillEventController = null;

	public UnityEngine.Animation hairAnimation = null;

	public UnityEngine.Animator hairAnimator = null;

	public UnityEngine.AnimatorOverrideController hairoverrideController = null;

	/// <summary>
	/// Animation, animator and controller of the mount object, set up in both builds when the actor
	/// is mounted. PlayAnim and PlaySkillAnim drive mountAnimator alongside the rider.
	/// </summary>
	public UnityEngine.Animation mountAnimation = null;

	public UnityEngine.Animator mountAnimator = null;

	public UnityEngine.AnimatorOverrideController mountoverrideController = null;

    /// <summary>
    /// Name and HP bar above the head. SetVisibleTitle(true) or ChangeTitle creates it and
    /// SetVisibleTitle(false) destroys it; Process, BindPosition and UpdateGuage touch it only
    /// while it exists.
    /// </summary>
    public ZooGauageBar m_gaugeBar = null;

    private Emoticon m_emoticon = null;

    private Comment m_comment = null;

    private UnityEngine.Transform m_weapon_dummy_astd = null;

    private UnityEngine.Transform m_weapon_dummy_std = null;

    private UnityEngine.Transform m_weapon_dummy_prop = null;

    private UnityEngine.GameObject m_weapon_object = null;

    private UnityEngine.Transform m_dummy_eye = null;

    private UnityEngine.Transform m_dummy_head_top = null;

    private UnityEngine.Transform m_dummy_head_middle = null;

    private UnityEngine.Transform m_dummy_head_bottom = null;

    /// <summary>
    /// Hand-side attachment points, found by FindTransform during a build. BindWeapon moves the
    /// weapon and shield onto them in combat poses.
    /// </summary>
    private UnityEngine.Transform m_dummy_lweapon_astd = null;

    private UnityEngine.Transform m_dummy_rsheild_astd = null;

    private UnityEngine.Transform m_dummy_rbook_astd = null;

    /// <summary>
    /// Back-side points where BindWeapon stows weapons by type in the std, run_std, dizzy and
    /// ChuanSong poses.
    /// </summary>
    private UnityEngine.Transform m_dummy_b_lweapon_std = null;

    private UnityEngine.Transform m_dummy_b_rweapon_std = null;

    private UnityEngine.Transform m_dummy_b_lweapon_sword_std = null;

    private UnityEngine.Transform m_dummy_b_lweapon_polearm_std = null;

    private UnityEngine.Transform m_dummy_b_lweapon_bow_std = null;

    private UnityEngine.Transform m_dummy_b_lweapon_crossbow_std = null;

    private UnityEngine.Transform m_dummy_b_lweapon_throd_std = null;

    private UnityEngine.Transform m_dummy_b_lweapon_rod_std = null;

    private UnityEngine.Transform m_dummy_b_rweapon_shield_std = null;

    /// <summary>
    /// Prop points that BindWeapon uses while the current animation is dead.
    /// </summary>
    private UnityEngine.Transform m_dummy_prop_lweapon_prop = null;

    private UnityEngine.Transform m_dummy_prop_rweapon_prop = null;

    /// <summary>
    /// Mount and wings attachment points. BindMount places the mount object on m_dummy_mount before
    /// BuildActor re-parents it.
    /// </summary>
    private UnityEngine.Transform m_dummy_mount = null;

    private UnityEngine.Transform m_dummy_root = null;

    private UnityEngine.Transform m_dummy_wings = null;

    private UnityEngine.GameObject m_lweapon_object = null;

    private UnityEngine.GameObject m_rsheild_object = null;

    private UnityEngine.GameObject m_eye_object = null;

    private UnityEngine.GameObject m_head_object = null;

    private UnityEngine.GameObject m_head_top_object = null;

    private UnityEngine.GameObject m_head_middle_object = null;

    private UnityEngine.GameObject m_head_bottom_object = null;

    private UnityEngine.GameObject m_mount_object = null;

    /// <summary>
    /// Weapon and shield effect objects created by GetEquip on the effect points of the weapon
    /// models; SetWeaponEffVisible toggles them.
    /// </summary>
    private UnityEngine.GameObject m_weapon_eff = null;

    private UnityEngine.GameObject m_shield_eff = null;

    /// <summary>
    /// Card id of the equipped weapon, stored by GetEquip for slot 0. CheckWeaponType maps it to
    /// the type that BindWeapon and PreviewBindWeapon switch on.
    /// </summary>
    private int weaponId;

    /// <summary>
    /// Three pet effect slots that SetPetEffVisible toggles together.
    /// </summary>
    public Effect[] m_pet_eff = new Effect[3];

	/// <summary>
	/// EffVisible string from the weapon's Card row, stored by GetEquip. It starts as FALSE.
	/// </summary>
	private string m_ItemEffVisible = "FALSE";

    public UnityEngine.GameObject currentatkeffect = null;

    /// <summary>
    /// One auto-hunt UI indicator shared by all actors. UpdateAutoAttack creates it and destroys it
    /// as PLAYER.auto_hunt changes, and DestroyAutoHunt removes it explicitly.
    /// </summary>
    public static UnityEngine.GameObject Eff_AutoHunt;

	/// <summary>
	/// While this is true, UpdateAutoAttack returns at once. SendAgain raises it for 0.3 s, and
	/// DoAttack also raises it before sending a basic attack.
	/// </summary>
	public bool SendTarget = false;

    /// <summary>
    /// Attack interval in milliseconds. GetAttackTime multiplies it by 0.001, so 1200 becomes 1.2
    /// s. BindStat and SetAttackSpeed set it.
    /// </summary>
    private int m_attack_speed = 0;

    /// <summary>
    /// A pending hit. The public OnHit fills one, m_hit_list holds it, and ProcessHit applies it
    /// once left_time has counted down to 0.
    /// </summary>
    private class HitInfo
    {
        public float left_time;

        public int attacker_id;

        public int left_hp;

        public bool is_dead;

        public string hit_effect;

        public bool hit_by_buff;

        /// <summary>
        /// Damage amount paired with a kind code: 1 normal, 2 critical, 3 heal, 4 blocked or
        /// dodged, and 0 when a route leaves the default pair.
        /// </summary>
        public KeyValuePair<int, int> damage;
    };

    private List<HitInfo> m_hit_list = new List<HitInfo>();

    /// <summary>
    /// OnDead sets this and Revive clears it. The hit handler checks it so OnDead runs once per
    /// death even when several fatal hits arrive.
    /// </summary>
    public bool AlreadyOnDead = false;

    public Actor Killer = null;

    /// <summary>
    /// Current target as an info record. TargetActor looks the Actor up by id on each access, so it
    /// becomes null once CharacterManager no longer has that id.
    /// </summary>
    private Share.Actor_Info m_target_info = null;

    /// <summary>
    /// Filled by SetTargetList and emptied by ResetTargetList, or by DoTargetDamage once it
    /// finishes.
    /// </summary>
    private List<Share.Actor_Info> targetList = new List<Share.Actor_Info>();

    /// <summary>
    /// Skill damage messages saved by SaveDamageList. DoTargetDamage consumes them and clears the
    /// list after applying every entry.
    /// </summary>
    private List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> damageList = new List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE>();

    /// <summary>
    /// Queues of buff damage messages per target. SaveBuffDamageList appends them in arrival order,
    /// and DoTargetBuffDamage dequeues them and then removes that target's queue.
    /// </summary>
    private Dictionary<int, Queue<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE>> buffDamageDic = new Dictionary<int, Queue<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE>>();

    /// <summary>
    /// Written by PowerfulTime.
    /// </summary>
    private float scale = 1.0f;

	/// <summary>
	/// Non-zero while a skill is playing. While it is above 0, Update measures deltaSkillTime
	/// against casting_time, and StopSkillAnimEffect resets it to 0. The value 3 also makes
	/// PlayRunAnim and OnChaseStart drive the mount's run clip, and it makes UpdateAutoAttack wait.
	/// </summary>
	public int m_is_playingskill = 0;

	public bool IsCollectFlag = false;

	/// <summary>
	/// Lock flags for the local actor's skill and attack animations. Update clears both together
	/// once DeltaAnimTime passes the break time.
	/// </summary>
	public bool IsPlayingSkillAnim = false;

	public bool IsPlayingAttackAnim = false;

	/// <summary>
	/// Time since an animation lock flag was raised. With BreakAnimTime 2, a skill lock lasts 2 s;
	/// an attack lock lasts BreakAnimTime × GetAttackTime(), so an attack time of 0.8 s drops it
	/// after 1.6 s.
	/// </summary>
	public float DeltaAnimTime = 0;

	public float BreakAnimTime = 2.0f;

    /// <summary>
    /// Seconds since the current skill started; Update resets it to 0 while no skill plays.
    /// </summary>
    public float deltaSkillTime = 0.0f;

    private DataProperty.Data mEffectData = null;

    private Effect mSkillEffect = null;

    private float mDeltaUpdateTime;

	public bool SearchMonster = false;

	/// <summary>
	/// Seconds since the current hit reaction started, counted by CheckHitFinish.
	/// </summary>
	public float HitAnimTime = 0.0f;

	/// <summary>
	/// False while a hit reaction plays. OnDamageHit clears it and CheckHitFinish sets it back
	/// after onHitAnimTime seconds. While it is false, PlayAnim ignores astd, std and hit so the
	/// reaction is not cut off.
	/// </summary>
	public bool IsHitFinish = true;

    private UnityEngine.GameObject jtgo = null;

    private UnityEngine.GameObject jtgo_outrange = null;

    private UnityEngine.GameObject jtgo_inrange = null;

    private Effect Effect_range = null;

    private Effect Effect_powerful = null;

    private DataProperty.Data skill_info = null;

    private int isNeedTarget;

    private float skill_range;

    private float skill_castrange;

    private float skill_width;

    private float skill_pan;

    private UnityEngine.Vector3 skill_input = new UnityEngine.Vector3();

    private Util.Vec2 jtv2 = default(Util.Vec2);

    private Util.Vec2 pv2 = default(Util.Vec2);

    private Util.Vec2 cv2 = default(Util.Vec2);

    public float deltaTime;

    private float power_time;

    /// <summary>
    /// Casting time of the current skill from its Skill row, set by PlaySkill or GetCastingTime.
    /// Update ends the skill once deltaSkillTime reaches it.
    /// </summary>
    private float casting_time;

    public int skillType;

    private float lasting_time;

    public float startSkillTime = 0f;

    /// <summary>
    /// Skill id that Update and PlaySkillAnim check, and that CheckSendCollectDone compares with
    /// CollectSkillID. The Skill_Id setter writes it.
    /// </summary>
    public int skill_id;

    private Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_SKILL m_skill = null;

    /// <summary>
    /// Counts ProcessDamageListOrder calls within one split skill. The last step reverses the sort
    /// order, and the count is reset to 0 once it reaches the split count.
    /// </summary>
    private int curSkillStep = 0;

    /// <summary>
    /// Running hit delay for OnDamageSkillTargetsOrder. Each target adds split_tick, and the value
    /// carries over between calls until the split sequence ends.
    /// </summary>
    private float delay;

    /// <summary>
    /// Effects added by the path-based AddEffect overloads; ProcessCheckEffects expires them and
    /// DestroyEffects clears them.
    /// </summary>
    List<Effect> m_effects = new List<Effect>();

    private Share.MarkType m_markType;

    private UnityEngine.GameObject m_markObject;

    /// <summary>
    /// Yaw change in degrees within one frame above which CheckEffectParent detaches mSpecialEff.
    /// </summary>
    public float CheckRange = 10f;

    /// <summary>
    /// Yaw recorded on the previous frame, used by CheckEffectParent to measure how much the actor
    /// turned.
    /// </summary>
    private float mPreEulerAngle;

    private bool mChangeParent;

    /// <summary>
    /// Effect registered by AddEffect(GameObject). CheckEffectParent and SetEffectParent re-parent
    /// it when the actor turns quickly.
    /// </summary>
    private UnityEngine.GameObject mSpecialEff;

    private UnityEngine.GameObject mCampBattleFlag;

    public float SkillInputPosX;

    public float SkillInputPosY;

    /// <summary>
    /// Runs every frame for each actor. It ticks the control timers, advances the skill timer, and
    /// for the local actor handles the animation lock flags, the long-pressed quest, auto attack
    /// and automatic target release. It then ticks the hit reaction timer and the skill ban
    /// countdown.
    /// </summary>
    void Update()
    {
        // Control entries expire first, so checks later in this frame, such as the NOTATTACK test
        // in DoAttack, see current flags.
        UpdateControlStatus(Time.deltaTime);

		// 技能准备以后释放技能
		if (m_is_playingskill > 0) {

            if (IsMyActor)
            {
                PLAYER.CurSkill.isPlaying = true;
            }

			deltaSkillTime += Time.deltaTime;
            // Monsters always run the skill timer; other actors run it only while a skill id is
            // set.
            if (Info.IsMonster || !PLAYER.IsEmptySkillID(skill_id))
            {
                mEffectData = DataProperty.DataListManager.inst.GetData("Skill", skill_id);

                // A skill with no caster effect, or with a full-screen effect (Effect_Type 1),
                // ends purely when casting_time is reached.
                if (mEffectData.GetString("Effect_Caster") == "None" || mEffectData.GetInt("Effect_Type") == 1)
                {
					if (deltaSkillTime >= casting_time) {
						StopSkillAnimEffect();
                        ContinueAttackLastTarget();
                    }
                }
                else
                {
                    // Walks the Effect rows keyed skill_id*10+1 up to skill_id*10+10 and stops at
                    // the first missing one; skill 1001 checks 10011, 10012 and so on. Any row can
                    // end the skill. An interruptible row stops it as soon as the requested state
                    // is neither IDLE nor SKILL; otherwise the skill ends when casting_time is
                    // reached.
                    for (int i = 0; i < 10; ++i)
                    {
                        mEffectData = DataProperty.DataListManager.inst.GetData("Effect", (skill_id * 10 + i + 1).ToString());
                        if (mEffectData == null)
                        {
                            break;
                        }


                        bool isInterrupt = (mEffectData.GetInt("IsInterrupt") == 1);
                        if (isInterrupt && (m_currentState != CharacterState.IDLE && m_currentState != CharacterState.SKILL))
                        {
                            StopSkillAnimEffect();
                        }
                        else if (deltaSkillTime >= casting_time)
                        {
                            StopSkillAnimEffect();
                            ContinueAttackLastTarget();
                        }

                    }
                }
			}
		} else {
			if (IsMyActor)
			{
				PLAYER.CurSkill.isPlaying = false;
			}
			// The timer stays at zero while no skill plays, so the next skill counts from 0.
			deltaSkillTime = 0;
		}

		// Only the local actor drives the UI skill state, auto hunting and target release.
		if (IsMyActor) {
			if (IsPlayingSkillAnim || IsPlayingAttackAnim) {
                PLAYER.CurSkill.isPlaying = true;
				DeltaAnimTime += Time.deltaTime;
				// && binds tighter than ||, so an attack lock breaks at BreakAnimTime × attack
				// time and a skill lock breaks at BreakAnimTime alone.
				if (IsPlayingAttackAnim && DeltaAnimTime >= BreakAnimTime * GetAttackTime() || 
				    IsPlayingSkillAnim && DeltaAnimTime >= BreakAnimTime) {
					IsPlayingAttackAnim = false;
					IsPlayingSkillAnim = false;
					DeltaAnimTime = 0;
				}
			} else {
                PLAYER.CurSkill.isPlaying = false;
			    //long press pressed
				if (PLAYER.curQuestInfo != null && PLAYER.curQuestInfo.Pressed){
					// A quest pressed while a skill was playing (see DelayPressQuest) is handled
					// once the animations end. The target is cleared, the quest action starts, and
					// Pressed is reset so it fires once.
					ReleaseTarget();
					PLAYER.OnPressQuest();
					PLAYER.curQuestInfo.Pressed = false;
				}
			}

			//Auto attack implementation
			if (!Singleton<CharacterManager>.inst.HasBossRevive() && !FamilyBattleManager.inst.isInFamilyWar)
			{
                // Auto attack pauses while a boss revive is pending and during a family war;
                // target release still runs.
                UpdateAutoAttack();
			}
			UpdateAutoReleaseTarget();

			Singleton<CharacterManager>.inst.CheckAutoPath_Eff();
		}

		CheckHitFinish(Time.deltaTime);

		// Counts down by a fixed step per frame, as described on the field.
		if (tiemNotSkill >= 0) {
			tiemNotSkill -= 0.03f;
		} else {
			isNotSkill = false;
			tiemNotSkill = 0;
		}

	}


	

	/// <summary>
	/// Signed angle in degrees from vector1 to vector2 in the XZ plane. The 2D cross product serves
	/// as sine and the dot product as cosine, and y is ignored. From (1,0,0) to (0,0,1), sin is 1
	/// and cos is 0, giving 90; swapping the arguments gives -90.
	/// </summary>
	public double AngleBetween(Vector3 vector1, Vector3 vector2)
	{
		double sin = vector1.x*vector2.z - vector2.x*vector1.z;
		double cos = vector1.x*vector2.x + vector1.z*vector2.z;
		return Math.Atan2(sin, cos) * (180 / Math.PI);
	}
	
	
	/// <summary>
	/// Draws the selected skill's cast area as debug lines. One line runs along the current actor's
	/// facing out to CastRange, two edges are rotated by half of Pan to either side, and two lines
	/// close the edges to the tip. With Pan 60, the edges sit at -30 and +30 degrees.
	/// </summary>
	void TestPan(){

		if (PLAYER.CurrentActor == null)
			return;

		if (DataProperty.DataListManager.inst.GetData("Skill", PLAYER.selectSkill) == null)
			return;

		Share.SkillInfo _skillInfo = new Share.SkillInfo(PLAYER.selectSkill);
		Util.Vec2 startPoint = PLAYER.CurrentActor.Pos; 
		
		
		Util.Vec2 forward = new Util.Vec2(PLAYER.CurrentActor.transform.forward.x, PLAYER.CurrentActor.transform.forward.z);
		Util.Vec2 targetPoint = startPoint +  forward * _skillInfo.CastRange;

		Vector3 v_targetPoint = new Vector3 (targetPoint.x, PLAYER.CurrentActor.transform.position.y, targetPoint.y);
		Vector3 v_startPoint = new Vector3 (startPoint.x, PLAYER.CurrentActor.transform.position.y, startPoint.y);
		Debug.DrawLine (v_startPoint, v_targetPoint);
		
		float pan = _skillInfo.Info.GetFloat ("Pan") / 2.0f;
		
		Quaternion rotation1 = Quaternion.AngleAxis(-pan, Vector3.up);
		Vector3 target1 =  (rotation1 * (v_targetPoint - v_startPoint)).normalized;
		
		Quaternion rotation2 = Quaternion.AngleAxis(pan, Vector3.up);
		Vector3 target2 = (rotation2 * (v_targetPoint - v_startPoint)).normalized;

		Debug.DrawLine (v_startPoint, v_startPoint + target1 * _skillInfo.CastRange, Color.green);
		Debug.DrawLine (v_startPoint, v_startPoint + target2 * _skillInfo.CastRange, Color.green);
		
		Debug.DrawLine (v_targetPoint, v_startPoint + target2 * _skillInfo.CastRange, Color.green);
		Debug.DrawLine (v_targetPoint, v_startPoint + target1 * _skillInfo.CastRange, Color.green);

		
	}
	
    /// <summary>
    /// 检查受击是否结束
    /// </summary>
	private void CheckHitFinish(float deltaTime)
	{
		if (!IsHitFinish) {
			// Reads onHitAnimTime from the Action row on each call and adds frame time until that
			// is reached; 0.5 takes about 30 frames at 60 fps.
			float hitAnimTime = data.GetFloat("onHitAnimTime");
			HitAnimTime += deltaTime;
			if (HitAnimTime >= hitAnimTime) {
				IsHitFinish = true;
				HitAnimTime = 0f;
			}
		}
	}

    /// <summary>
    /// Clears the target of PLAYER.CurrentActor, not of this instance, and only when a target is
    /// set.
    /// </summary>
    public void ReleaseTarget()
    {
        if (PLAYER.CurrentActor != null && PLAYER.CurrentActor.TargetActor != null)
        {
            PLAYER.CurrentActor.SetTarget(null);
            PLAYER.lastSelectedActor = null;
        }
    }

    /// <summary>
    /// Drops the local player's target once it is more than 5 units away, as measured by
    /// Vec2.GetRange. When there is no target at all, it still resets lastSelectedActor and
    /// refreshes the target HUD every frame.
    /// </summary>
    private void UpdateAutoReleaseTarget()
    {
        if (PLAYER.CurrentActor != null)
        {
            if (PLAYER.CurrentActor.TargetActor != null)
            {
                float range = (float)Vec2.GetRange(PLAYER.CurrentActor.Pos, PLAYER.CurrentActor.TargetActor.Pos);
                if (range > 5)
                {
                    ReleaseTarget();
                    PLAYER.lastSelectedActor = null;
                    UI.GetPanel<Panel_PlayerInfoSimple>().notInvalidate_TargetHud();
                }
            }
            else
            {
                ReleaseTarget();
                PLAYER.lastSelectedActor = null;
                UI.GetPanel<Panel_PlayerInfoSimple>().notInvalidate_TargetHud();
            }
        }
    }

    /// <summary>
    /// Fires the basic skill in slot 5 when it is unlocked, off cooldown and hp is below 30% of
    /// PRO_MAX_HP. 250 of 1000 is 0.25, so it fires; 300 is exactly 0.3, so it does not. It returns
    /// early while the attack panel is hidden.
    /// </summary>
    private void UpdateAutoHpMedicine()
    {
        if (!UI.IsPanelVisible<Panel_Attack>())
            return;
        Panel_Attack panel = UI.GetPanel<Panel_Attack>();
        if (!panel.gameObject.activeSelf) return;
        Share.SkillInfo skillInfo = PLAYER.GetBasicSkillInfoBySlot(5);
        if (skillInfo != null && !skillInfo.IsLocked && !skillInfo.IsOnCD)
        {
            if ((float)(PLAYER.CurrentActorInfo.hp) / PLAYER.CurrentActorInfo.nature[NatureType.PRO_MAX_HP] < 0.3f)
            {
                panel.SetAutoSkill(skillInfo.Slot, true);
            }
        }
    }

    /// <summary>
    /// 依次选择各个攻击/技能Slot，满足范围则攻击
    /// </summary>
    private void DoAttack(Actor target)
    {
        // Takes the first usable slot from 0 to 5, meaning one not on cooldown, not locked and not
        // a medicine, and stops there. If the target is in range, the slot is queued through
        // SetAutoSkill and the basic attack chain goes back to its first id. If it is out of
        // range, the actor walks toward the target and the method returns before SetTarget.
        bool find = false;
        PLAYER.CurrentActor.StopCheckDungeonPoint();
        for (int i = 0; i < 6; i++)
        {
            Share.SkillInfo info = PLAYER.GetBasicSkillInfoBySlot(i);
            if (info != null && !info.IsOnCD && !info.IsLocked && !info.IsMedicine)
            {
                if (PLAYER.IsInSkillRange(info, PLAYER.CurrentActor, target))
                {
                    Panel_Attack panel = UI.GetPanel<Panel_Attack>();
                    panel.SetAutoSkill(info.Slot, false);
					PLAYER.CurrentActor.Info.AttackInfo.BackToFirID();
                    find = true;
                }
                else
                {
                    PLAYER.MoveToTarget(info, target);
                    return;
                }
                break;
            }
        }
        // When no skill slot was usable, the basic attack chain's current id is used instead,
        // unless NOTATTACK control is active. The actor attacks in range or moves toward the
        // target otherwise.
        if (!find)
        {
            if (!Info.ControlAction[Actor_Info.ControlType.NOTATTACK].Active)
            {
                Share.SkillInfo info = new SkillInfo(PLAYER.CurrentActorInfo.AttackInfo.CurID);
                if (PLAYER.IsInSkillRange(info, PLAYER.CurrentActor, target))
                {
					// SendTarget makes UpdateAutoAttack wait until the SendAgain coroutine clears
					// it.
					SendTarget = true;
					PLAYER.AutoAttack(target.Info.id);
                }
                else
                {
                    PLAYER.MoveToTarget(info, target);
                }
            }
        }
        SetTarget(target.Info);   // a skill's cast (SetAutoSkill) aims at it too
    }

    /// <summary>
    /// 自动攻击
    /// </summary>
    private void UpdateAutoAttack()
    {                    
        // Keeps the shared auto-hunt indicator in step with PLAYER.auto_hunt. It is created on the
        // first frame auto hunt is on and destroyed when auto hunt turns off.
        if (PLAYER.auto_hunt && Eff_AutoHunt == null)
            Eff_AutoHunt = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_autoacctck", UI.GetRoot(), true);
        else if (!PLAYER.auto_hunt && Eff_AutoHunt != null)
            GameObject.Destroy(Eff_AutoHunt);

        // The rest runs only for the living local actor with auto hunt on.
        if (PLAYER.CurrentActor && IsMyActor && PLAYER.auto_hunt && !IsDead)
        {
			// Waits while a skill animation, the SKILL state, the send window or skill value 3 is
			// active, and below while the basic attack is long-pressed, so auto attack does not
			// cut into them.
			if ((IsPlayingSkillAnim || PLAYER.CurrentActor.IsSkill || SendTarget || m_is_playingskill == 3)) {
            	return;
        	}

            if (PLAYER.CurrentActorInfo.AttackInfo.IsLongPressed)
            {
                return;
            }

			// Opens the 0.3 s SendTarget window. The coroutine sets the flag before its first
			// yield, so later frames return early above until the window ends. Auto-attack
			// decisions therefore happen at most about once every 0.3 s.
			PLAYER.CurrentActor.SendAgain ();

            //选中怪物并且未死亡
            Actor targetActor = PLAYER.CurrentActor.TargetActor;
            // A live, non-trigger target that is already selected keeps being attacked.
            if (targetActor != null && !targetActor.Info.IsTrigger && !targetActor.IsDead)
            {
                DoAttack(targetActor);
                return;
            }

            // Search order: first each usable skill slot's own fan (Pan, CastRange), then the
            // basic attack's fan, then the nearest enemy within 8 units. The first one found is
            // attacked.
            targetActor = null;
            bool find = false;
            //搜索攻击对象
            for (int i = 0; i < 6; i++)
            {
                Share.SkillInfo info = PLAYER.GetBasicSkillInfoBySlot(i);
                if (info != null && !info.IsOnCD && !info.IsLocked && !info.IsMedicine)
                {
                    PLAYER.SkillSearchEnemy(out targetActor, info.Pan, info.CastRange);
                    if (targetActor != null)
                    {
                        DoAttack(targetActor);
                        return;
                    }
                }
            }

            if (!find)
            {
                Share.SkillInfo skillInfo = new SkillInfo(PLAYER.CurrentActorInfo.AttackInfo.CurData.ID);
                PLAYER.SkillSearchEnemy(out targetActor, skillInfo.Pan, skillInfo.CastRange);
                if (targetActor != null)
                {
                    DoAttack(targetActor);
                    return;
                }
            }

            if (!find)
            {
                // Last resort. When there is still no enemy, dungeon mode moves on to the next
                // waypoint and elsewhere a message line is shown.
                targetActor = Singleton<CharacterManager>.inst.GetNearestEnemyInRange(Pos, 8f);
                if (targetActor == null)
                {
                    if (PLAYER.IsInDungeonMode())
                    {
                        //副本，寻路下一个点
                        PLAYER.Dungeon_MoveNextPoint();
                    }
                    else
                    {
                        UI.MessageLine(TEXT.MESSAGE("CanntFindEnemy"), false);
                    }
                    return;
                }
                else
                {
                    DoAttack(targetActor);
                }
            }
        }
    }

    /// <summary>
    /// Reports a finished collect only for the local actor, when the finishing skill is the collect
    /// skill and no treasure collect is running. Family-war collects go through FamilyBattleManager
    /// and others through the server request. IsCollecting is cleared so the collect is reported
    /// once.
    /// </summary>
    private void CheckSendCollectDone()
    {
        if (IsMyActor && IsCollecting && CollectSkillID == skill_id && !QuestManager.IsTreasuring)
        {
            FamilyBattleManager mgr = FamilyBattleManager.inst;
            if (mgr.isInFamilyWar)
            {
                mgr.CollectItem(CollectTargetID);
            }
            else
            {
                NET.GAME_REQ.Request_CollectDone(CollectTargetID);
            }
            IsCollecting = false;
        }
    }

    private void ContinueAttackLastTarget()
    {
    }

    /// <summary>
    /// 停止技能动作和效果
    /// </summary>
    private void StopSkillAnimEffect()
    {
		// For the local actor, the charge animation flag is cleared and any finished collect is
		// reported before m_is_playingskill drops to 0, which stops Update's skill timer.
		if (IsMyActor) {
			PLAYER.PlayingChargeAnim = false;
            CheckSendCollectDone();
		}
		isSkillStand = false;
		m_is_playingskill = 0;
    }

    /// <summary>
    /// Lowers each active control's Duration by frame time. A control is deactivated on the first
    /// call that finds its Duration already at 0 or below, so a Duration of 0 ends on the next
    /// call.
    /// </summary>
    private void UpdateControlStatus(float deltaTime)
    {
        foreach (Actor_Info.ControlInfo control in Info.ControlAction.Values)
        {
            if (!control.Active)
            {
                continue;
            }

            if (control.Duration > 0)
            {
                control.Duration -= deltaTime;
            }
            else
            {
                control.Active = false;
            }
        }
    }

    #region Effect
    /// <summary>
    /// Starts the coroutine only while this component still exists; Unity's object bool check is
    /// false after Destroy.
    /// </summary>
    public void StartInterruptEffect(float lifeTime, Func<bool> fun)
    {
        if (this)
        {
        	StartCoroutine(DoInterruptEffect(lifeTime, fun));
        }
    }

    /// <summary>
    /// Calls fun once per frame, at end of frame, until lifeTime seconds have passed; its return
    /// value is ignored.
    /// </summary>
    private IEnumerator DoInterruptEffect(float lifeTime, Func<bool> fun)
    {
        float startTime = Time.time;

        while (Time.time - startTime <= lifeTime)
        {
            fun();
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// 掉落道具浮现延迟
    /// </summary>
    public IEnumerator DropFloatingDelay(List<Share.CardInfo> list, float delay)
    {
        // After delay seconds, the dropped cards go to the quick-equip check as new items.
        yield return new WaitForSeconds(delay);
        PLAYER.CheckFastList(PLAYER.QuickEquipMode.NewItem, list);
    }

    /// <summary>
    /// After a warp, the local actor with a current quest sets DontWrap, builds a quest message
    /// from the quest's count and completion, and lets QuestManager decide whether to continue
    /// automatically. The coroutine runs on GameManager, so this actor does not host it. In every
    /// case the actor is forced back to IDLE.
    /// </summary>
    public void CheckNextAfterWrap()
    {
        if (IsMyActor && PLAYER.curQuestInfo != null)
        {
            PLAYER.DontWrap = true;
			Message.Server.Game.Protocol.ZC.PKS_ZC_QUEST msg = new Message.Server.Game.Protocol.ZC.PKS_ZC_QUEST() ; 
			msg.complete_count = PLAYER.curQuestInfo.CurCount;
			msg.is_complete = PLAYER.curQuestInfo.IsComplete;

            Singleton<GameManager>.inst.StartCoroutine(QuestManager.CheckAutoContinueQuest(PLAYER.curQuestInfo,msg, true));
            ChangeState(CharacterState.IDLE, true);
        }
        else
        {
            ChangeState(CharacterState.IDLE, true);
        }
    }

    /// <summary>
    /// Waits for any playing skill to end and for the treasure-complete flag to clear, then stores
    /// the quest and marks it pressed; Update picks it up on a later frame.
    /// </summary>
    public IEnumerator DelayPressQuest(Quest quest)
    {
        while (m_is_playingskill > 0)
        {
            yield return new WaitForEndOfFrame();
        }

        while (QuestManager.isTreasureComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        PLAYER.curQuestInfo = quest;
        PLAYER.curQuestInfo.Pressed = true;
    }

    /// <summary>
    /// After time seconds, flags the actor's buffs for refresh. When the actor is the local
    /// character or the local target, the buff panel is also invalidated at once.
    /// </summary>
    public IEnumerator DelayAddBuff(float time, Actor actor)
    {
        yield return new WaitForSeconds(time);
        if (PLAYER.CurrentActor != null)
        {
            if (actor.Info.id == PLAYER.current_character_Id || PLAYER.CurrentActor.TargetInfo == actor.Info)
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_Buff();
				actor.isInvalidateBuff = true ;
            }
			else
			{
				actor.isInvalidateBuff = true ;
			}

        }
    }

	/// <summary>
	/// Finds the indicator by its hierarchy path when the static reference was lost, then destroys
	/// it immediately.
	/// </summary>
	public static void DestroyAutoHunt()
	{
		if (!Eff_AutoHunt)
			Eff_AutoHunt = GameObject.Find("UI Root/UI_effect_autoacctck(Clone)");
		GameObject.DestroyImmediate (Eff_AutoHunt);
	}

    /// <summary>
    /// Replays saved buff effects with their remaining time, then empties SavedBuff so they are not
    /// replayed twice.
    /// </summary>
    public void RecoverBuff()
    {
        if (Info.SavedBuff.Count == 0)
        {
            return;
        }

        foreach (Actor_Info.BuffInfo info in Info.SavedBuff)
        {
            foreach (Actor_Info.EffInfo eff in info.effList)
            {
                // Only effect types 2, 4 and 5 are replayed. Type 2 also replaces mSkillEffect.
                switch (eff.effType)
                {
                    case 2:
                        mSkillEffect = EFF.Effect2(this, eff.effData.Name, eff.restTime,false,false);
                        break;
                    case 4:
                        EFF.Effect4(this, eff.effData.Name, eff.restTime);
                        break;

                    case 5:
                        EFF.Effect5(this, eff.effData.Name, eff.restTime);
                        break;
                }
            }



        }
        Info.SavedBuff.Clear();
    }

    /// <summary>
    /// Advances each effect by deltaTime and destroys the ones no longer alive. The index moves on
    /// only when an effect survives, because a removal shifts the next effect into the same slot. A
    /// null entry is removed and the rest of the list waits until the next call.
    /// </summary>
    private void ProcessCheckEffects(float deltaTime)
    {
        int i = 0;

        while (i < m_effects.Count)
        {
            Effect e = m_effects[i];
            if (e == null)
            {
                m_effects.Remove(e);
                
                return;
            }
            
            e.Process(deltaTime);
            if (!e.IsAlived)
            {
                m_effects.Remove(e);
                e.Destroy();
            }
            else
            {
                i ++;
            }
        }
    }

    private void DestroyEffects()
    {
        foreach (Effect e in m_effects)
        {
            e.Destroy();
        }
        m_effects.Clear();
    }

    /// <summary>
    /// Spawns an effect under this actor's transform, scales it, starts it and tracks it in
    /// m_effects so ProcessCheckEffects can expire it after lifeTime.
    /// </summary>
    public void AddEffect(string path, float lifeTime = 0.0f, float scale = 1.0f)
    {
        Effect e = EFF.CreateEffectObject(path, base.gameObject.transform);
        e.transform.localScale *= scale;
        if (e != null)
        {
            e.Play();
            e.SetLifeTime(lifeTime);
            
            m_effects.Add(e);
        }
    }

    /// <summary>
    /// Same as the overload above, but the effect is placed at a world position instead of being
    /// parented to the actor.
    /// </summary>
    public void AddEffect(string path, UnityEngine.Vector3 position, float lifeTime = 0.0f, float scale = 1.0f)
    {
        Effect e = EFF.CreateEffectObject(path, position);
        e.transform.localScale *= scale;
        if (e != null)
        {
            e.Play();
            e.SetLifeTime(lifeTime);
            
            m_effects.Add(e);
        }
    }

    /// <summary>
    /// Only records the object as mSpecialEff for the re-parenting in CheckEffectParent and
    /// SetEffectParent; it is not added to m_effects.
    /// </summary>
    public void AddEffect(UnityEngine.GameObject effect)
    {
        if (effect != null)
        {
            mSpecialEff = effect;
        }
    }

    public void OnLevelUp()
    {
        AddEffect("System/Eff_LevelUp", 3.0f, 1.0f);
    }

    public void OnJobChange()
    {
        AddEffect("System/Eff_JobChange", 3.0f, 1.0f);
    }

    /// <summary>
    /// Starts a 3 s revive countdown and places the revive effect at the Bip001 bone for 3 s.
    /// </summary>
    public void OnBeginRevive()
    {
        m_lefttime_revive = 3.0f;
        AddEffect("System/Eff_Revival_Begin", GetDummyByName("Bip001").position, 3.0f, 1.0f);
    }

    /// <summary>
    /// Re-enables the BoxCollider, forces IDLE and lets the gauge bar react; Revive calls it last.
    /// </summary>
    private void OnRevive()
    {
        GetComponent<BoxCollider>().enabled = true;
        ChangeState(CharacterState.IDLE, true);

        if (m_gaugeBar != null)
        {
            m_gaugeBar.OnRevive();
        }
    }
    #endregion
    #region Wings
    /// <summary>
    /// Spawns the job's skill wings on the wings dummy and rebinds renderers for the shader
    /// manager. WaitForWing then waits for the wings' first-layer animation to finish before
    /// destroying them. The title bar is hidden meanwhile and shown again by WaitForWing, and the
    /// component is disabled while the model changes.
    /// </summary>
    public void SetSkillWings()
    {
        enabled = false;
        UnityEngine.GameObject go = null;
        string path = "Character/Wings/wings_" + Info.GetJobItem(Info.jobID) + "_skill";

        go = OBJ.CreateObject(path, null, false);

        if (go != null)
        {
            AttachToDummy(go, m_dummy_wings);
        }

        if (sm != null)
        {
            sm.BindRenderer();
        }
        
        enabled = true;

        UnityEngine.Animator animator = go.GetComponent<UnityEngine.Animator>();
        
        float lastTime = animator.GetCurrentAnimatorStateInfo(0).length;
        
        
        if (animator != null)
        {
            StartCoroutine(WaitForWing(animator, go));
        }
        SetVisibleTitle(false);
    }

    
    /// <summary>
    /// Polls at end of frame until normalizedTime reaches 1, the end of the first loop of the
    /// current state, or until the animator is gone.
    /// </summary>
    private IEnumerator WaitForWing(UnityEngine.Animator animator, UnityEngine.GameObject go)
    {
        while (animator != null && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f)
        {
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        
        Destroy(go);
        SetVisibleTitle(true);
    }
    #endregion
    #region Emotion, Pose, Comment
    /// <summary>
    /// Replaces any current emoticon with the prefab from the Emoticon row, placed 0.4 above the
    /// Action row's labelOffsetY and positioned at the actor's view position. Nothing is created
    /// when the row or the prefab is missing.
    /// </summary>
    public void PlayEmoticon(int emoticon_id)
    {
        DestroyEmoticon();

        Data emoticon_data = DataListManager.inst.GetData("Emoticon", emoticon_id);
        if (emoticon_data != null)
        {
            string path = emoticon_data.GetString("Path");

            UnityEngine.GameObject go = OBJ.CreateObject(path, UI.GetGroupComment(), true);
            if (go != null)
            {
                float bound_height = data.Get("labelOffsetY").GetFloat() + 0.4f;
                m_emoticon = go.GetComponent<Emoticon>();
                m_emoticon.Bind(emoticon_data, bound_height);
                m_emoticon.SetWorldPosition(view_position);
            }
        }
    }

    /// <summary>
    /// Variant that uses a fixed bound height of 1.5.
    /// </summary>
    public void PlayEmoticon(int emoticon_id, ZooGameCamera.CameraMode mode)
    {
        DestroyEmoticon();
        
        Data emoticon_data = DataListManager.inst.GetData("Emoticon", emoticon_id);
        if (emoticon_data != null)
        {
            string path = emoticon_data.GetString("Path");
            
            UnityEngine.GameObject go = OBJ.CreateObject(path, UI.GetGroupComment(), true);
            if (go != null)
            {
                float bound_height = 1.5f;
                m_emoticon = go.GetComponent<Emoticon>();

                m_emoticon.Bind(emoticon_data, bound_height);
                m_emoticon.SetWorldPosition(view_position + new Vector3(0, 0, 0));
            }
        }
    }

    /// <summary>
    /// Stores the pose id and forces POSE; dead actors and pose 0 are ignored.
    /// </summary>
    public void PlayPose(int pose_id)
    {
        if (!IsDead && pose_id != 0)
        {
            Info.pose_id = pose_id;
            ChangeState(CharacterState.POSE, true);
        }
    }

    public void DestroyEmoticon()
    {
        if (m_emoticon != null)
        {
            m_emoticon.Destroy();
            m_emoticon = null;
        }
    }
    
    /// <summary>
    /// Keeps the emoticon following the actor, advances it, and destroys it when its lifetime ends.
    /// </summary>
    private void ProcessCheckEmoticon(float deltaTime)
    {
        if (m_emoticon != null)
        {
            m_emoticon.SetWorldPosition(view_position);
            m_emoticon.Process(deltaTime);
            if (!m_emoticon.IsAlived)
            {
                DestroyEmoticon();
            }            
        }
    }

    /// <summary>
    /// Keeps the flag object and attaches a FlagEffect bound to this actor, started at once.
    /// </summary>
    public void AddCampBattleFlagTip(UnityEngine.GameObject obj)
    {
        mCampBattleFlag = obj;

		FlagEffect fe = mCampBattleFlag.AddComponent<FlagEffect>();
		fe.Binder = this ;
		fe.Start = true ;
    }

    public UnityEngine.GameObject GetCampBattleFlag()
    {
        return mCampBattleFlag;
    }

    /// <summary>
    /// Replaces any current speech comment with a new Comment_UI bound to the name, text and
    /// duration, placed at labelOffsetY.
    /// </summary>
    public void PlayComment(string actor_name, string comment, float duration)
    {
        DestroyComment();

        float bound_height = data.Get("labelOffsetY").GetFloat();
        
        string path = "UI/Comment/Comment_UI";
        
        UnityEngine.GameObject go = OBJ.CreateObject(path, UI.GetGroupComment(), true);
        
        m_comment = go.AddComponent<Comment>();
        
        m_comment.Bind(actor_name, comment, bound_height, duration);
        m_comment.SetWorldPosition(view_position);
    }

    public void DestroyComment()
    {
        if (m_comment != null)
        {
            m_comment.Destroy();
            m_comment = null;
        }
    }

    /// <summary>
    /// Moves the comment with the actor, advances it, and destroys it once it expires.
    /// </summary>
    private void ProcessCheckComment(float deltaTime)
    {
        if (m_comment != null)
        {
            m_comment.SetWorldPosition(view_position);
            m_comment.Process(deltaTime);
            
            if (!m_comment.IsAlived)
            {
                DestroyComment();
            }            
        }
    }

    /// <summary>
    /// Shows buff visuals only while the actor is visible and alive. Process calls this every
    /// frame, so the visuals hide on death.
    /// </summary>
    private void ProcessCheckBuffEffects(float deltaTime)
    {
        int buffCounts = Info.GetBuffCount();

        for (int i = 0; i < buffCounts; ++i)
        {
            Buff buff = Info.GetBuffByIndex(i);
            buff.SetVisible(this, m_isVisible && !IsDead);
        }
    }

    /// <summary>
    /// Linear search of m_effects by object name. With duplicate names the last match is returned;
    /// null when there is none.
    /// </summary>
    private Effect GetEffectByName(string name)
    {
        Effect ret = null;
        foreach (Effect e in m_effects)
        {
            if (e.gameObject.name == name)
            {
                ret = e;
            }
        }
        return ret;
    }
    #endregion
    #region Parent Check
    /// <summary>
    /// Compares this frame's yaw with the previous frame's. When mSpecialEff exists and the change
    /// exceeds CheckRange (10 degrees by default), the effect is detached from the actor. The yaw
    /// is recorded even when nothing else happens.
    /// </summary>
    private void CheckEffectParent(float angle)
    {
        float dif = angle - mPreEulerAngle;
        mPreEulerAngle = angle;

        if (mSpecialEff != null && Mathf.Abs(dif) > CheckRange)
        {
            mSpecialEff.transform.parent = null;
            mChangeParent = true;
        }
    }

    /// <summary>
    /// Re-attaches a detached mSpecialEff through GetDummyByName, zeroes its local position and
    /// clears the flag. Process calls it right after CheckEffectParent in the same frame.
    /// </summary>
    private void SetEffectParent()
    {
        if (mChangeParent && mSpecialEff != null)
        {
            string strName = string.Empty;
            if (Info.mountId != 0 && strName != "Dummy_Hit" && strName != string.Empty)
            {
                strName = "Qc_" + strName;
            }
            mSpecialEff.transform.parent = GetDummyByName(strName);
            mSpecialEff.transform.localPosition = Vector3.zero;
            mChangeParent = false;
        }
    }
    #endregion
    #region FSM
    
    /// <summary>
    /// The state object that is running. m_currentState holds the requested state, and
    /// CheckChangeState makes m_fsm match it on the next UpdateFSM.
    /// </summary>
    protected IFsm m_fsm = null;
    protected CharacterState m_currentState = CharacterState.IDLE;
    /// <summary>
    /// Registered states by enum; ChangeState ignores any state that is not registered here.
    /// </summary>
    protected Dictionary<CharacterState, IFsm> m_states = new Dictionary<CharacterState, IFsm>();
    
    /// <summary>
    /// IDLE until the first state has started.
    /// </summary>
    public CharacterState State
    {
        get
        {
            if (m_fsm != null)
            {
                return m_fsm.state;
            }
            return CharacterState.IDLE;
        }
    }
    
    public CharacterState State_Reserved
    {
        get { return m_currentState; }
    }

	public CharacterState CurState 
	{
		get{ return m_currentState; }
	}
    
    public bool IsVisible { get { return m_isVisible; } }

    /// <summary>
    /// Replaces any earlier object for the same state and sets the actor and state back-references
    /// before registering it.
    /// </summary>
    protected void AddState(CharacterState state, IFsm fsm)
    {
        if (m_states.ContainsKey(state))
        {
            m_states.Remove(state);
        }
        
        fsm.actor = this;
        fsm.state = state;
        m_states.Add(state, fsm);
    }
    
    /// <summary>
    /// Registers the common states, and adds REVIVE only for monsters, PCs and derives. It then
    /// picks the first state: a PC in the middle of a quest warp resumes the warp (through the
    /// unmount coroutine when mounted), a born actor plays REVIVE, and anything else starts in
    /// IDLE.
    /// </summary>
    private void InitFSM()
    {
        AddState(CharacterState.IDLE, new State_Idle());
        AddState(CharacterState.RUN, new State_Run());
        AddState(CharacterState.CHASE, new State_Chase());
        AddState(CharacterState.ATTACK, new State_Attack());
        AddState(CharacterState.DEAD, new State_Dead());
        AddState(CharacterState.SKILL, new State_Skill());
        AddState(CharacterState.WRAP, new State_Wrap());
        AddState(CharacterState.CHARGE, new State_Charge());
        AddState(CharacterState.KNOCKFLY, new State_KnockFly());
        
        
        if (Info.IsMonster || Info.isPc || Info.isDerive)
        {
            AddState(CharacterState.REVIVE, new State_Revive());
            
            if (Info.isPc && Info.WrapInfo == Actor_Info.QuestWrapStatus.Process)
            {
                Info.WrapInfo = Actor_Info.QuestWrapStatus.Process;
                if (Info.mountId != 0)
                {
                    Singleton<CharacterManager>.inst.StartCoroutine(Singleton<CharacterManager>.inst.PlayUnmountWrap(Info, Info.WrapInfo));
                }
                else
                {
                    ChangeState(CharacterState.WRAP, true);
                }
            }
            else
            {
                if (Info.IsBorn)
                {
                    ChangeState(CharacterState.REVIVE, true);
                }
                else
                {
                    ChangeState(CharacterState.IDLE, false);
                }
            }
        }
        else
        {
            ChangeState(CharacterState.IDLE, false);
        }
    }
    
    /// <summary>
    /// A pending state change is applied before the update, so a ChangeState made during the last
    /// frame starts now with OnStart.
    /// </summary>
    private void UpdateFSM(float deltaTime)
    {
        CheckChangeState();
        
        if (m_fsm != null)
        {
            m_fsm.OnUpdate(deltaTime);
        }
    }

	/// <summary>
	/// Only records the request; the switch itself happens in CheckChangeState. A forced request
	/// wins until it is applied: while one is pending, non-forced requests are dropped, and forcing
	/// also restarts a state that is already running. For example, ChangeState(DEAD, true) followed
	/// by ChangeState(IDLE) in the same frame leaves DEAD pending.
	/// </summary>
	public void ChangeState(CharacterState newState, bool isForced = false)
	{
        if (!m_states.ContainsKey(newState))
        {
            return;
        }

        if (m_isForced_ChangeState && !isForced)
        {
            return;
        }

        // A non-forced request for the state that is already running is ignored.
        if (m_fsm == null || m_fsm.state != newState || isForced)
        {
            m_isForced_ChangeState = isForced;

            m_currentState = newState;
        }
    }
    
    /// <summary>
    /// A forced change that has not been applied yet; it blocks non-forced ChangeState calls until
    /// CheckChangeState applies it.
    /// </summary>
    private bool m_isForced_ChangeState = false;
    
    /// <summary>
    /// Runs when there is no state yet, when the request differs from the state running, or when a
    /// forced request is pending. The old state's OnEnd receives the new state and the new state's
    /// OnStart receives the previous one, so each side can react to where it comes from or goes.
    /// </summary>
    private void CheckChangeState()
    {
        if (m_fsm == null || m_fsm.state != m_currentState || m_isForced_ChangeState)
        {
            CharacterState lastState = CharacterState.IDLE;

            if (m_fsm != null)
            {
                lastState = m_fsm.state;
                m_fsm.OnEnd(m_currentState);
            }
            
            m_fsm = m_states[m_currentState];

            if (m_fsm != null)
            {
                CurrentState = "当前状态 == " + m_currentState.ToString();
                m_fsm.OnStart(lastState);
            }
            
            m_isForced_ChangeState = false;
        }
    }
    #endregion

    #region Move
    /// <summary>
    /// World position of the actor: m_position.x goes to x and m_position.y to z, with height
    /// supplied by MapManager.GetViewPosition.
    /// </summary>
    private UnityEngine.Vector3 view_position = default(UnityEngine.Vector3);

    /// <summary>
    /// Logical 2D map position. Move interpolates it, and BindPosition pushes it to the transform.
    /// </summary>
    private Util.Vec2 m_position;

    /// <summary>
    /// Start of the current path segment; Move interpolates from here toward m_move_corner.
    /// </summary>
    private Util.Vec2 m_move_from;

    private Util.Vec2 m_move_corner;

    /// <summary>
    /// Per-second rate at which m_move_factor rises from 0 to 1 over the current segment.
    /// </summary>
    private float m_move_factorSpeed;

    private float m_move_factor;

    public string movetype;

    /// <summary>
    /// Multiplier on elapsed time in Move; a value of 2 covers a segment in half the time.
    /// </summary>
    private float m_speed_scale = 1.0f;

    /// <summary>
    /// Seconds per segment. SetDuration sets it for other actors; the local actor recomputes it for
    /// each segment in InitMoveValue.
    /// </summary>
    private float m_duration = 1.0f;

    /// <summary>
    /// Corners that remain after m_move_corner; CheckMoveEnd dequeues them one by one.
    /// </summary>
    private Queue<Util.Vec2> m_path = new Queue<Util.Vec2>();

    /// <summary>
    /// InitPath appends every client-found path point to it.
    /// </summary>
    public Queue<Util.Vec2> StorePath = new Queue<Util.Vec2>();

    /// <summary>
    /// Target yaw in degrees. Process eases the model's yaw toward it each visible frame.
    /// </summary>
    public float lookAngle;

    /// <summary>
    /// Euler angles applied to the transform; only y changes, eased toward lookAngle.
    /// </summary>
    private UnityEngine.Vector3 forward;

    private bool m_isNeedUpdate_Appearence = true;

    public UnityEngine.Vector3 View_Pos { get { return view_position; } }

    public Util.Vec2 Pos { get { return m_position; } }

    public void SetSpeedScale(float speed_scale)
    {
        m_speed_scale = speed_scale;
    }

    public void SetDuration(float duration)
    {
        m_duration = duration;
    }

    /// <summary>
    /// The local actor using client or joystick pathing takes its corner list from MapManager. The
    /// first point becomes m_move_from and the second m_move_corner, or both take the single point
    /// when only one comes back, and every point is also appended to StorePath. Other actors use
    /// the navmesh path from the current start, whose first corner becomes m_move_corner.
    /// </summary>
    public void InitPath(Util.Vec2 start, Util.Vec2 end)
    {
        if (IsMyActor && (PLAYER.IsFindPathInClient || PLAYER.IsFindPathByJoystick))
        {
            m_path = Singleton<MapManager>.inst.GetPath(start, end);
            Util.Vec2[] points = m_path.ToArray();
            for (int i = 0; i < points.Length; i++)
            {
                StorePath.Enqueue(points[i]);
            }

            if (m_path.Count >= 2)
            {
                m_move_from = m_path.Dequeue();
                m_move_corner = m_path.Dequeue();
            }
            else if (m_path.Count == 1)
            {
                m_move_from = m_path.Dequeue();
                m_move_corner = m_move_from;
            }
            return;
        }

        m_path = NAVMESHUTIL.GetPath(start, end);
        m_move_from = start;
        m_move_corner = m_path.Dequeue();
    }

    /// <summary>
    /// Resets the segment factor and sets how fast it rises.
    /// </summary>
    private void InitMoveValue()
    {
        m_move_factor = 0.0f;

        if (IsMyActor)
        {
            // The local actor's segment time is speed × 0.001 × segment length, with speed 320
            // when nature has none. A 5-unit segment takes 1.6 s, so the factor rises by 0.625 per
            // second.
            int speed = 320;
            if (Info.nature.ContainKey(NatureType.speed))
            {
                speed = Info.nature[NatureType.speed];
            }
            m_duration = speed * 0.001f * (m_move_corner - m_move_from).magnitude;
        }

        // A zero or negative duration sets the factor to 1, so the next Move lands on the corner
        // at once.
        if (m_duration > 0)
        {
            m_move_factorSpeed = 1.0f / m_duration;
        }
        else
        {
            m_move_factor = 1.0f;
        }
    }

    /// <summary>
    /// Advances along the current segment by scaled frame time.
    /// </summary>
    public void Move(float deltaTime)
    {
        deltaTime *= m_speed_scale;
        m_move_factor += m_move_factorSpeed * deltaTime;

        // Clamping makes the last step land exactly on m_move_corner (from × 0 + corner × 1),
        // which CheckMoveEnd's equality test depends on.
        float factor = Mathf.Clamp01(m_move_factor);
        m_position = m_move_from * (1.0f - factor) + m_move_corner * factor;
    }

    /// <summary>
    /// True only when there is no target actor; OnChase then ends the chase.
    /// </summary>
    public bool CheckArriveRange()
    {
        bool arrived = false;
        if (TargetActor == null)
        {
            arrived = true;
        }
        return arrived;
    }

    /// <summary>
    /// Builds the path to Info.dPos, records the first corner as the last move point when pathing
    /// on the client, times the first segment, faces it and starts the run animation.
    /// </summary>
    public void OnMoveStart()
    {
        InitPath(m_position, Info.dPos);

        if (IsMyActor)
        {
            Vector3 corner = new Vector3(m_move_corner.x, 0f, m_move_corner.y);
            if (PLAYER.IsFindPathInClient || PLAYER.IsFindPathByJoystick)
            {
                NET.GAME_REQ.LastMovePoint = corner;
            }
        }

        InitMoveValue();
        SetForward(m_move_from, m_move_corner);
        PlayRunAnim();
    }

    /// <summary>
    /// In town, actors use run_std unless transformed or a pet. With m_is_playingskill at 3, only
    /// the mount switches to its run clip, once per move because Mount_isMove guards it. Otherwise
    /// the normal run clip plays.
    /// </summary>
    public void PlayRunAnim()
    {
        if (Singleton<MapManager>.inst.IsTown() && !isTransformer && !Info.isPet)
        {
            PlayAnim("run_std", false);
        }
        else if (m_is_playingskill == 3)
        {
            if (mountAnimator != null && !Mount_isMove)
            {
                mountAnimator.CrossFade("run", 0.03f, 0, 0f);
                Mount_isMove = true;
                Mount_isStd = false;
            }
        }
        else
        {
            Mount_isMove = false;
            PlayAnim("run", false);
        }
    }

    /// <summary>
    /// Like OnMoveStart without the run animation; the actor faces the target when there is one.
    /// </summary>
    public void OnSkillMoveStart()
    {
        InitPath(m_position, Info.dPos);
        InitMoveValue();

        if (TargetActor != null)
        {
            SetForward(m_move_from, TargetActor.m_position);
        }
        else
        {
            SetForward(m_move_from, m_move_corner);
        }
    }

    public void OnMove(float deltaTime)
    {
        Move(deltaTime);
    }

    /// <summary>
    /// Paths toward the target, faces the first corner, and chooses the run clip by the same rules
    /// as PlayRunAnim.
    /// </summary>
    public void OnChaseStart()
    {
        CheckChase();
        SetForward(m_move_from, m_move_corner);

        if (Singleton<MapManager>.inst.IsTown() && !isTransformer && !Info.isPet)
        {
            PlayAnim("run_std", false);
        }
        else if (m_is_playingskill == 3)
        {
            if (mountAnimator != null && !Mount_isMove)
            {
                mountAnimator.CrossFade("run", 0.03f, 0, 0f);
                Mount_isMove = true;
                Mount_isStd = false;
            }
        }
        else
        {
            Mount_isMove = false;
            PlayAnim("run", false);
        }
    }

    /// <summary>
    /// Needs a target actor; it paths from the current position to the target's position and times
    /// the first segment.
    /// </summary>
    public void CheckChase()
    {
        InitPath(m_position, TargetActor.Pos);
        InitMoveValue();
    }

    /// <summary>
    /// Once the current corner is reached, the next queued corner becomes a new segment that is
    /// timed, faced and, for PLAYER.CurrentActor, sent as the last move point. With the queue empty
    /// the move is finished.
    /// </summary>
    public bool CheckMoveEnd()
    {
        bool isEnd = false;
        if (m_position == m_move_corner)
        {
            if (m_path.Count != 0)
            {
                m_move_from = m_move_corner;
                m_move_corner = m_path.Dequeue();
                InitMoveValue();

                // A zero-length segment skips facing and reporting.
                if (m_move_from != m_move_corner)
                {
                    if (PLAYER.CurrentActor == this)
                    {
                        Vector3 corner = new Vector3(m_move_corner.x, 0f, m_move_corner.y);
                        NET.GAME_REQ.LastMovePoint = corner;
                    }
                    SetForward(m_move_from, m_move_corner);
                }
            }
            else
            {
                isEnd = true;
            }
        }
        return isEnd;
    }

    /// <summary>
    /// End-of-move checks for the local actor, for triggers, and for auto pathfinding and treasure
    /// finding.
    /// </summary>
    public void OnMoveEnd()
    {
        if (IsMyActor)
        {
            // Flags the nearest NPC within 3 units through isSTD_1.
            Actor npc = Singleton<CharacterManager>.inst.GetNearestNPCInRange(Pos, 3f);
            if (npc != null && !npc.isSTD_1)
            {
                npc.isSTD_1 = true;
            }
        }

        // A trigger faces the player when the player is within 1.3 units, and otherwise turns back
        // to its initial angle.
        if (Info.type == ActorType.TRIGGER)
        {
            if (IsInRange(PLAYER.CurrentActor, 1.3f))
            {
                SetForward(Pos, PLAYER.CurrentActor.Pos);
            }
            else
            {
                lookAngle = Info.initAngle;
            }
        }

        // Auto pathfinding stops within 2 units of the destination on either axis. For a kill
        // quest, auto hunting then turns back on.
        if (this == PLAYER.CurrentActor && PLAYER.isAutoPathfinding == 1 && PLAYER.autoPFType != 1 && Pos.IsInSquareRange(PLAYER.autoDestination, 2d, 2d))
        {
            PLAYER.isAutoPathfinding = 0;
            if (PLAYER.curQuestInfo.IsKillType)
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(true);
            }
        }

        // Treasure finding outside dungeons and the arena switches to collecting within 10 units,
        // using the collect skill from ActivityConfig row 1.
        if (IsMyActor && !PLAYER.IsInDungeon && !Singleton<JJCManager>.inst.isJJC && QuestManager.FindTreasureState && Pos.IsInSquareRange(PLAYER.autoDestination, 10d, 10d))
        {
            QuestManager.FindTreasureState = false;
            QuestManager.IsTreasuring = true;
            DataProperty.Data activityConfig = DataProperty.DataListManager.inst.GetData("ActivityConfig", 1);
            INTERACTION.OnNPCCollect(null, activityConfig.GetInt("SkillID"));
        }
    }

    /// <summary>
    /// Edge-to-edge test: the centre distance minus the target's radius must not exceed range plus
    /// this actor's radius. At distance 3, with both radii 0.5 and a range of 2, 2.5 ≤ 2.5, so the
    /// target is in range. A null target is never in range.
    /// </summary>
    public bool IsInRange(Actor target, float range)
    {
        if (target != null)
        {
            Util.Vec2 offset = target.Pos - Pos;
            return offset.magnitude - target.radius <= range + radius;
        }
        return false;
    }

    /// <summary>
    /// Moves, then reports the end once the target is gone or the path is used up.
    /// </summary>
    public bool OnChase(float deltaTime)
    {
        bool isEnd = false;
        Move(deltaTime);

        isEnd = CheckArriveRange();
        if (!isEnd)
        {
            isEnd = CheckMoveEnd();
        }
        return isEnd;
    }

    /// <summary>
    /// Sets lookAngle to the yaw from +Z toward end, in Unity's Y rotation sense. The cross
    /// product's up component tells which side the target is on, and the negative side uses 360
    /// minus the angle. A direction of (1,0,0) gives 90, (-1,0,0) gives 270, and straight +Z gives
    /// 360, which is the same as 0. A zero-length direction or knockfly movement leaves the angle
    /// unchanged.
    /// </summary>
    public void SetForward(Util.Vec2 start, Util.Vec2 end)
    {
        if (movetype == "knockfly")
        {
            return;
        }

        Vector3 baseForward = Vector3.forward;
        Vector3 direction = NAVMESHUTIL.Vec2ToVector3(end - start);
        if (direction == Vector3.zero)
        {
            return;
        }

        Vector3 cross = Vector3.Cross(baseForward, direction);
        float side = Vector3.Dot(cross, Vector3.up);
        float angle = Vector3.Angle(baseForward, direction);
        if (side <= 0)
        {
            angle = 360f - angle;
        }
        lookAngle = angle;
    }

    public Util.Vec2 SetForward(Util.Vec2 poivt, float range, float lookAngle)
    {
        Util.Vec2 point = new Util.Vec2();
        point.x = poivt.x + range;
        point.y = poivt.y + range;
        return point;
    }

    public void StopCheckDungeonPoint()
    {
    }
    #endregion

    #region Process
    /// <summary>
    /// Per-frame view update, separate from Update. It refreshes position, lifetime, target checks,
    /// buffs, effects, the emoticon, the comment and the dungeon check, and runs the FSM only while
    /// visible or observing. While visible, it also eases yaw, handles effect re-parenting, applies
    /// due hits and refreshes the HP bar.
    /// </summary>
    public void Process(float deltaTime)
    {
        CheckUpdate();
        BindPosition(false);
        UpdateLife(deltaTime);
        ProcessCheckTarget();
        ProcessCheckBuffEffects(deltaTime);
        ProcessCheckEffects(deltaTime);
        ProcessCheckEmoticon(deltaTime);
        ProcessCheckComment(deltaTime);
        CheckDungeonFinish();

        if (m_isVisible || Info.IsObserver)
        {
            UpdateFSM(deltaTime);
        }

        if (m_isVisible)
        {
            // LerpAngle takes the short way round. At 60 fps the factor is about 0.33 per frame,
            // so most of a turn finishes within a few frames.
            forward.y = Mathf.LerpAngle(forward.y, lookAngle, Time.deltaTime * 20f);
            transform.eulerAngles = forward;

            if (!IsDead)
            {
                CheckEffectParent(forward.y);
                SetEffectParent();
                // An alive, visible actor clears any revive countdown set by OnBeginRevive.
                m_lefttime_revive = 0.0f;
            }

            // Hits are applied only while the actor is visible; queued hits wait otherwise.
            ProcessHit(deltaTime);

            if (Info.nature.ContainKey(NatureType.PRO_MAX_HP))
            {
                if (m_gaugeBar != null)
                {
                    m_gaugeBar.SetState(Info.hp, Info.nature[NatureType.PRO_MAX_HP], true);
                    // The camp marker shows only at full HP.
                    if (Info.Camp != Util.CampType.NONE && Info.hp == Info.nature[NatureType.PRO_MAX_HP])
                    {
                        m_gaugeBar.SetCampVisible(true);
                    }
                    else
                    {
                        m_gaugeBar.SetCampVisible(false);
                    }
                }
                else if (Info.hp < Info.nature[NatureType.PRO_MAX_HP] && Info.IsMonster && !Info.isBoss)
                {
                    // A damaged non-boss monster without a bar gets one here.
                    SetVisibleTitle(true);
                }
            }

            FamilyBattleManager familyBattle = FamilyBattleManager.inst;
            // During the final or semi stage of a family war, the local character checks its score
            // range.
            if (Info.id == PLAYER.CurrentActor.Info.id && familyBattle.isInFamilyWar)
            {
                if (familyBattle.myState == FamilyBattleManager.State.FinalProcess || familyBattle.myState == FamilyBattleManager.State.SemiProcess)
                {
                    FamilyBattleManager.inst.CheckScoreRange();
                }
            }
        }
    }

    /// <summary>
    /// A derive ages by deltaTime until its life is reached. After that, a visible derive is forced
    /// to DEAD once, and a hidden one is removed from CharacterManager directly.
    /// </summary>
    public void UpdateLife(double deltaTime)
    {
        if (Info.isDerive)
        {
            if (Info.elapsed_life < Info.life)
            {
                Info.elapsed_life += deltaTime;
            }
            else if (IsVisible)
            {
                if (m_currentState != CharacterState.DEAD)
                {
                    ChangeState(CharacterState.DEAD, true);
                }
            }
            else
            {
                Singleton<CharacterManager>.inst.RemoveActor(Info.id);
            }
        }
    }

    public void InvalidateAppearence()
    {
        m_isNeedUpdate_Appearence = true;
    }

    /// <summary>
    /// Only resets the flag that InvalidateAppearence raises.
    /// </summary>
    private void CheckUpdate()
    {
        if (m_isNeedUpdate_Appearence)
        {
            m_isNeedUpdate_Appearence = false;
        }
    }

    /// <summary>
    /// Looks a child up by name once and caches whatever ZALVEROUtil.GetChild returned, so later
    /// calls skip the hierarchy search.
    /// </summary>
    public UnityEngine.Transform GetDummyByName(string dummyName)
    {
        if (dummy == null)
        {
            dummy = new Dictionary<string, Transform>();
        }

        if (!dummy.ContainsKey(dummyName))
        {
            dummy.Add(dummyName, ZALVEROUtil.GetChild(dummyName, transform));
        }
        return dummy[dummyName];
    }

    public UnityEngine.Transform GetDummyHit()
    {
        return GetDummyByName("Dummy_Hit");
    }

    /// <summary>
    /// In dungeon mode, the local actor checks the victory conditions every frame.
    /// </summary>
    private void CheckDungeonFinish()
    {
        if (IsMyActor && PLAYER.IsInDungeonMode())
        {
            PLAYER.CheckVictoryCondition();
        }
    }
    #endregion

    #region Activate
    /// <summary>
    /// Re-targets when the id changed, or when a non-zero id is set but its actor is not present.
    /// </summary>
    public void SetChaseTarget(int target_id)
    {
        if (m_chaseTargetID != target_id || (target_id != 0 && TargetActor == null))
        {
            SetTarget(Singleton<CharacterManager>.inst.GetActorInfo(target_id));
        }
    }

    public void BindShadow()
    {
        if (sm != null)
        {
            sm.BindShadow();
        }
    }

    public void DestroyShadow()
    {
        if (sm != null)
        {
            sm.DestroyShadow();
        }
    }

    /// <summary>
    /// Derive actors return early, except the one whose job id is DaoCaoRen. Non-monsters get their
    /// title bar at once (monsters get theirs when damaged, see Process). Then the minimap icon is
    /// updated and IDLE is requested.
    /// </summary>
    public void OnActivated()
    {
        if (Info.isDerive && Info.jobID != "DaoCaoRen")
        {
            return;
        }

        if (!Info.IsMonster)
        {
            SetVisibleTitle(true);
        }

        CheckShowMinimap();
        ChangeState(CharacterState.IDLE, false);
    }

    /// <summary>
    /// Removes this actor's effects, emoticon, comment, collider, title bar, queued damages and
    /// minimap icon, and hides the object.
    /// </summary>
    public void OnDeactivate()
    {
        DestroyEffects();
        DestroyEmoticon();
        DestroyComment();

        gameObject.SetActive(false);
        if (gameObject.collider)
        {
            gameObject.collider.enabled = false;
        }

        SetVisibleTitle(false);
        // damages must already exist, which BuildActor ensures outside testScene.
        damages.Clear();
        UI.GetPanel<Panel_MiniMap>().DeleteIcon(Info.id);
    }
    #endregion

    #region View
    private bool isMask = false;
	public bool IsMask{ get { return isMask; } set { isMask = value;} }

    private bool m_isVisible = true;

    /// <summary>
    /// Visible within 12 units of the local actor. Triggers and goods also need a quest that
    /// involves them.
    /// </summary>
    public bool GetVisible(UnityEngine.Vector3 delta)
    {
        bool bRet = (delta.magnitude < 12f);
        if (bRet)
        {
            if (Info.IsTrigger || Info.IsGoods)
            {
                if (!QuestManager.IsContainsNPCQuest(Info))
                    bRet = false;
            }
        }

        return bRet;
    }

    /// <summary>
    /// Other actors are shown or hidden by their distance to the local actor, and PCs and pets are
    /// also added to or removed from the neighbour list and masked. The local actor stays visible
    /// except in observer mode, where m_isVisible is false and its renderers, and those of its
    /// equipped pets, are turned off.
    /// </summary>
    public void CheckVisible()
    {
        m_isVisible = IsMyActor;
        if (!IsMyActor && PLAYER.CurrentActor != null)
        {
            UnityEngine.Vector3 delta = PLAYER.CurrentActor.View_Pos - View_Pos;
            m_isVisible = GetVisible(delta);

            if (Info.isPc || Info.isPet)
            {
                if (m_isVisible)
                {
                    PLAYER.AddNeighbor(this);
                }
                else
                {
                    PLAYER.RemoveNeighbor(this);
                }

                // Mask(true) shows and Mask(false) hides, so the actor stays shown only when
                // mask-all is off and IsMask is set.
                Mask(!PLAYER.IsMaskAll && IsMask);
            }

			gameObject.SetActive (m_isVisible);
            if (m_gaugeBar != null)
            {
                m_gaugeBar.gameObject.SetActive(m_isVisible);
            }
        }
        else if (IsMyActor && PLAYER.CurrentActor != null && Info.IsObserver)
        {
            // Observer mode hides the local character by switching off its renderers, not by
            // deactivating its object.
            m_isVisible = false;
            var renderers = GetComponent<shader_mananger>().Renderers;
            for (int i = 0; i < renderers.Count; ++i)
                renderers[i].enabled = false;
            if (m_gaugeBar != null && m_gaugeBar.gameObject.activeSelf)
            {
                m_gaugeBar.gameObject.SetActive(m_isVisible);
            }
            if (PLAYER.EquipPetList.Count > 0)
            {
                foreach (PetInfoNew petInfo in PLAYER.EquipPetList)
                {
                    Actor _actor = Singleton<CharacterManager>.inst.GetActor(petInfo.Id);
                    if (_actor)
                    {
                        var petrenderers = _actor.GetComponent<shader_mananger>().Renderers;
                        for (int i = 0; i < petrenderers.Count; ++i)
                            petrenderers[i].enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides the model of another player or pet.
    /// </summary>
    private void Mask(bool d)
    {
		// Actors owned by the current character are left alone.
		if (Info.owner_instance_id == PLAYER.current_character_Id) {
			return;
		}

        // Hiding drops the shadow and alpha and deactivates the model. Team members stay visible
        // when team display is enabled.
        if (!d)
        {
			if (CFG.isEnableDisPlayTeam && TeamManager.myTeam != null && TeamManager.myTeam.IsContainsMember(Info.uid))
			{
				return;
			}
            
            DestroyShadow();
			SetRenderVisible(false);
			mObject.SetActive(d);
		}
		else
		{
			// Showing a hidden model restores weapon or pet effects and the shadow, forces IDLE,
			// reactivates the model and restores alpha after 0.5 s.
			if (!mObject.activeSelf)
			{
                if (Info.isPc)
                {
                    SetWeaponEffVisible(d, false);
                }
                else if (Info.isPet)
                {
                    SetPetEffVisible(d);
                }

                BindShadow();
                ChangeState(CharacterState.IDLE, true);
                mObject.SetActive(d);
                Invoke("SetRenderVisible", 0.5f);
			}
        }
	}
    #endregion

    #region Build
    public void OnDestroyActor()
    {
        OnDeactivate();
        Destroy(gameObject);
    }

    /// <summary>
    /// Bosses, boxes, PCs, quest monsters, quest triggers and goods (or those without a table row),
    /// the local player's pets and any monster inside a dungeon get an icon. Other monsters, goods,
    /// triggers and pets lose theirs.
    /// </summary>
    public void CheckShowMinimap()
    {
        bool bUsed = Info.isBoss || Info.Race == "Box" || Info.isPc ||
                     (Info.IsMonster && ( monsterData == null || PLAYER.IsQuestMonster(monsterData.Name))) ||
                     (Info.IsTrigger && ( npcData == null || QuestManager.IsContainsNPCQuest(Info))) ||
                     (Info.IsGoods && ( GoodsData == null ||QuestManager.IsContainsNPCQuest(Info))) ||
                     (Info.isPet && Info.owner_instance_id == PLAYER.CurrentActorInfo.id) ||
					 (Info.IsMonster && PLAYER.IsInDungeon)
					 ;
        
        if (bUsed)
        {
            UI.GetPanel<Panel_MiniMap>().CreateIcon(this);
        }
        else if(Info.IsMonster || Info.IsGoods || Info.IsTrigger || Info.isPet)
        {
            UI.GetPanel<Panel_MiniMap>().DeleteIcon(Info.id);
        }
    }

    /// <summary>
    /// Order matters: the position is bound before the model exists, stats before the build, and
    /// radius is copied only after BuildActor has loaded the table row it reads.
    /// </summary>
    public void SetActorInfo(Share.Actor_Info info)
    {
        m_info = info;
        BindPosition(true);
        BindStat();
        BuildActor();

        m_info.radius = this.radius;
    }

    /// <summary>
    /// For a PC, rebuilds the top and middle head items and moves them to the UI layer; it stops if
    /// no top object was created.
    /// </summary>
    public void SetHeadCosMOD(Share.Actor_Info info)
    {
        if (info.isPc)
        {
            GetEquip(info.headTopId, 6, true);
            GetEquip(info.headMiddleId, 7, true);
            if (m_head_top_object == null)
            {
                return;
            }
            ZooUtil.ChangeLayersRecursively(m_head_top_object.transform, LayerMask.NameToLayer("UI"));
            ZooUtil.ChangeLayersRecursively(m_head_middle_object.transform, LayerMask.NameToLayer("UI"));
        }
    }

    /// <summary>
    /// Copies attack speed from nature when present. The catch swallows a failed lookup and keeps
    /// the old value.
    /// </summary>
    private void BindStat()
    {
		if (Info.nature.ContainKey (NatureType.attackSpeed)) {
			try { 
			    m_attack_speed = Info.nature[NatureType.attackSpeed];
			} catch(Exception) {
			}
		}
    }

    
    /// <summary>
    /// Depth-first search that checks the node itself before its children and returns the first
    /// match in child order, or null.
    /// </summary>
    private Transform FindTransform(Transform node, string name)
    {
		if (node != null ) {
			if(node.gameObject.name == name)
				return node ; 
			
			int childCount = node.childCount ; 
			for(int i = 0; i < childCount; ++ i)
			{
				Transform child = node.GetChild(i) ;
				Transform retNode = FindTransform(child,name) ;
				if(retNode != null ){
					return retNode ; 
				}
			}
		}
        
		return null ; 
    }

	/// <summary>
	/// Path of the template animation list by job. The digits 2 and 3 are removed from jobID, so
	/// ids that differ only by those digits share a folder, and mounted PCs use the mount list.
	/// jobID "Xyz2" unmounted gives Character/BaseAnimator/BaseAnim/xyz/normal/Xyz_Normal. Non-PCs
	/// get one fixed path.
	/// </summary>
	public string GetAnimPath()
	{
        if (Info.isPc)
        {
            string type = Info.jobID;
            type = type.Replace("2", string.Empty);
            type = type.Replace("3", string.Empty);
            if (Info.mountId != 0)
            {
                string mountpath = "Character/BaseAnimator/BaseAnim/" + type.ToLower() + "/mount/" + type;
                return mountpath + "_Mount";
            }
            else
            {
                string normalpath = "Character/BaseAnimator/BaseAnim/" + type.ToLower() + "/normal/" + type;
                return normalpath + "_Normal";
            }
        }

        return "Character/BaseAnimator/BaseAnim/anmu/normal/AnMu_Normal";
	}

    /// <summary>
    /// Synchronous build. It resolves data rows for the actor kind, sizes the collider,
    /// instantiates the model, binds dummies, equipment and mount, and loads animation clips. It
    /// then sets hit delays, the FSM, and input and camera for the local player.
    /// </summary>
    public void BuildActor()
    {
		string actionDataType = Info.jobID;
		string animpath = null;
        bool isNeedDelayBind = false;
        CharacterManager.AsyncInfo aInfo = Singleton<CharacterManager>.inst.GetResponseAsyncInfo(actionDataType);
		// Another actor whose job assets have not finished loading asynchronously falls back to
		// aInfo.JobBase's data and template animations, and is queued in ReloadNPCList for a later
		// rebuild. This never applies to the local actor, to debug mode or to previews.
		if (aInfo != null && !IsMyActor && !CFG.DebugMode && !aInfo.Loaded && !isPreviewModel) {
			actionDataType = aInfo.JobBase.jobID;
			isNeedDelayBind = true;
		}

        if (CFG.DebugMode)
        {
			isNeedDelayBind = false;
		}

        float scale_root = 1.0f;

        // Outside testScene, the Action type comes from the table for the actor kind. In
        // testScene, the job id is the Action key directly and the component is disabled.
        if (UnityEngine.Application.loadedLevelName != "testScene")
        {
            string type = "";

            if (Info.isPc)
            {
                int suitType = Info.rootId;
                
                // A local PC on an active quest transformation uses the transformer type. A
                // costume (rootId) uses its Card row's name. Otherwise the Job row's type is used.
                if (UnityEngine.Application.loadedLevelName != "SelectCharacter" && 
                    UnityEngine.Application.loadedLevelName != "CreateCharacter" && 
                    IsMyActor && 
                    QuestManager.curMainQuest != null && 
                    QuestManager.curMainQuest.Transformer_Type != string.Empty &&
                    !isPreviewModel)
                {
                    type = QuestManager.curMainQuest.Transformer_Type;
                    jobData = DataProperty.DataListManager.inst.GetData("Job", actionDataType);
                    isTransformer = true;
                }
                else if (suitType != 0)
                {
                    Data suitData = DataProperty.DataListManager.inst.GetData("Card", suitType);
                    type = suitData.Name;

                    jobData = DataProperty.DataListManager.inst.GetData("Job", actionDataType);
                    isTransformer = false;
                }
                else
                {
                    jobData = DataProperty.DataListManager.inst.GetData("Job", actionDataType);
                    type = jobData.GetString("type");

                    isTransformer = false;
                }
            }
            
            else if (Info.isAPC)
            {
                jobData = DataProperty.DataListManager.inst.GetData("Job", actionDataType);
                type = jobData.GetString("type");
            }
            else if (Info.IsTrigger)
            {
                npcData = DataProperty.DataListManager.inst.GetData("NPC", actionDataType);
                ZooUtil.DataNullCheck(npcData, "triggerMeta " + actionDataType, true);
                type = npcData.GetString("type");

				// Triggers get a fixed 100 HP in hp, CAL_HP and PRO_MAX_HP, so the gauge code has
				// values to read.
				Info.stat = new ZooStat();
				Info.hp = 100 ; 
				Info.nature[NatureType.CAL_HP] = Info.hp ; 
				Info.nature[NatureType.PRO_MAX_HP] = Info.hp ; 

                // Zone-move triggers never delay binding.
                if (type == "ZoneMove")
                {
                    if (isNeedDelayBind)
                    {
                        isNeedDelayBind = false;
                    }
                    isTriggerWarp = true;
                }
                // A DunBoss policy marks the trigger as a boss trigger.
                string bosspolicy = npcData.GetString("Policy");
                if (bosspolicy == "DunBoss")
                {
                    isTriggerBoss = true;
                }
            }
            else if (Info.isDerive)
            {
                deriveData = DataProperty.DataListManager.inst.GetData("Derive", actionDataType);
                // Derive, pet and monster rows supply a Scale that multiplies the prefab's own
                // scale below.
                scale_root = deriveData.GetFloat("Scale");
                type = deriveData.GetString("type");
            }
            else if (Info.isPet)
            {
                petData = DataProperty.DataListManager.inst.GetData("Pet", actionDataType);
                if (petData == null)
                {
                    // Pets missing from the Pet table are looked up in PetMounts.
                    petData = DataProperty.DataListManager.inst.GetData("PetMounts", actionDataType);
                }
                scale_root = petData.GetFloat("Scale");
                type = petData.GetString("type");
            }
			else if (Info.IsGoods)
			{
				GoodsData = DataProperty.DataListManager.inst.GetData("Goods", actionDataType);
				ZooUtil.DataNullCheck(GoodsData, "triggerMeta " + actionDataType, true);
				type = GoodsData.GetString("type");
				Info.stat = new ZooStat();
				Info.hp = 100 ; 
				Info.nature[NatureType.CAL_HP] = Info.hp ; 
				Info.nature[NatureType.PRO_MAX_HP] = Info.hp ; 
			}
            else if (Info.isWeddingModel)
            {
                int suitType = Info.rootId;
                Data suitData = DataProperty.DataListManager.inst.GetData("Card", suitType);
                type = suitData.Name;

                jobData = DataProperty.DataListManager.inst.GetData("Job", actionDataType);
                isTransformer = false;
            }
            else
            {
                monsterData = DataProperty.DataListManager.inst.GetData("Monster", actionDataType);
                scale_root = monsterData.GetFloat("Scale");
                type = monsterData.GetString("type");
            }

            data = DataProperty.DataListManager.inst.GetData("Action", type);

            ZooUtil.DataNullCheck(data, "actionMeta " + type, true);
        }
        else
        {
            enabled = false;

            data = DataProperty.DataListManager.inst.GetData("Action", actionDataType);

            if (!ZooUtil.DataNullCheck(data, "actionMeta " + actionDataType, false))
                return;
        }

        // 宠物包括普通宠物和坐骑宠物，都不设置碰撞盒的高度和半径
        if (!Info.isPet && Info.type != ActorType.DERIVE)
        {
            BoxCollider box = GetComponent<BoxCollider>();
            float objh = data.GetFloat("col_height");
            float objr = data.GetFloat("col_width");

            // The collider comes from the Action row, enlarged by 1.25 and centred at half height.
            // col_height 2 and col_width 0.8 give a centre y of 1 and a size of (1, 2.5, 1).
            box.center = new UnityEngine.Vector3(0f, objh * 0.5f, 0f);
            box.size = new UnityEngine.Vector3(objr, objh, objr) * 1.25f;
        }

        string path = string.Empty;

        if (Info.isPet)
        {
            path = "Character/player/pet/Pet_" + petData.GetInt("Model") + "/Pet_" + petData.GetInt("Model");
        }
        else
        {
            // PCs and wedding models wearing a costume load the costume prefab named after the
            // Action row.
            if (Info.rootId != 0 && (Info.isPc || Info.isWeddingModel))
            {
                path = "Character/player/costume/" + data.Name;
            }
            else
            {
				path = "Character/" + data.Name + "/" + data.Name ;
			}
        }

        //!! prefab
        UnityEngine.GameObject prefab = Singleton<ResManager>.inst.ResLoad(path, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
        
		
        ZooUtil.DataNullCheck(prefab, "prefab " + path, true);

        // The previous model is destroyed first, so repeated builds keep one model.
        if (mObject != null)
        {
            GameObject.Destroy(mObject);
        }
        
        mObject = UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;
        UnityEngine.Vector3 originScale = mObject.transform.localScale;

		// 让 object 根 node的 大小 按照 配置数据来 调整 ， 另外 transform的大小都是 1  如： mObject.transform
		originScale *= scale_root;
		// scale_root stays 1 for PCs, triggers and goods.
		mObject.transform.localScale = originScale;

		string animClipPath = "";
		AnimClipPath mountanimClips = null;
		
		// Dummies, equipment and mounts exist only for PCs, APCs and wedding models that are not
		// transformed.
		if (Info.isPc || Info.isAPC || Info.isWeddingModel)
        {
			if (!isTransformer) {

				m_dummy_eye = FindTransform (mObject.transform, "Dummy_Eye");
				m_dummy_head_top = FindTransform (mObject.transform, "Dummy_Head_Top");
				m_dummy_head_middle = FindTransform (mObject.transform, "Dummy_Head_Middle");
				m_dummy_head_bottom = FindTransform (mObject.transform, "Dummy_Head_Bottom");

				m_dummy_mount = FindTransform (mObject.transform, "Dummy_Mount");
				m_dummy_root = FindTransform (mObject.transform, "Dummy_Root");

				m_dummy_lweapon_astd = FindTransform (mObject.transform, "Dummy_LWeapon");
				m_dummy_rsheild_astd = FindTransform (mObject.transform, "Dummy_RShield");
				m_dummy_rbook_astd = FindTransform (mObject.transform, "Dummy_RBook");

				// 武器// 盾牌// 魔杖
				m_dummy_b_lweapon_sword_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Sword");
				m_dummy_b_lweapon_rod_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Rod");
				m_dummy_b_lweapon_throd_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_ThRod");
				m_dummy_b_lweapon_polearm_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Polearm");//长杆
				m_dummy_b_lweapon_bow_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Bow");//弓
				m_dummy_b_lweapon_crossbow_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Crossbow");
				m_dummy_b_rweapon_shield_std = FindTransform (mObject.transform, "Dummy_B_RWeapon_Shield");

				m_dummy_b_rweapon_std = FindTransform (mObject.transform, "Dummy_B_RWeapon");

				m_dummy_prop_lweapon_prop = FindTransform (mObject.transform, "Dummy_Prop_LWeapon");
				m_dummy_prop_rweapon_prop = FindTransform (mObject.transform, "Dummy_Prop_RWeapon");

				m_dummy_wings = FindTransform (mObject.transform, "Dummy_ChiBang");

				//LoadMount
                BindMount(m_info.mountId);

				//reload equip
				GetEquip(Info.weaponBL, 0, false);
				// initShader is false here, because UpdateShader below binds every renderer once
				// the model is complete.
				GetEquip(Info.headTopId, 6, false);
				GetEquip(Info.headMiddleId, 7, false);
				GetEquip(Info.headBottomId, 8, false);
				GetEquip(Info.rootId, 9, false);
				
				// A mounted actor's mount animator uses the shared mount controller, filled with
				// the clips listed for that mount model.
				if (Info.mountId != 0) {
					
					mountAnimator = m_mount_object.GetComponent<UnityEngine.Animator> ();
					mountAnimator.applyRootMotion = false;
					mountoverrideController = new UnityEngine.AnimatorOverrideController ();
					mountoverrideController.runtimeAnimatorController = Singleton<ResManager>.inst.ResLoad ("Character/BaseAnimator/Mount Animator Controller", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
					mountAnimator.runtimeAnimatorController = mountoverrideController;
					
					int modelID = DataProperty.DataListManager.inst.GetData("PetMounts", Info.mountId).GetInt("Model");
					string mountanimClipPath = ("Character/player/pet/Pet_" + modelID + "/Pet_" + modelID + "_mountAnimationList");
					UnityEngine.GameObject mountgo = Singleton<ResManager>.inst.ResLoad(mountanimClipPath, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
					mountanimClips = mountgo.GetComponent<AnimClipPath>();
					ZALVEROUtil.ForEach(mountanimClips.anims, delegate(UnityEngine.AnimationClip anim) {
						if (!m_is_legacy) {
							mountoverrideController[anim.name] = anim;
						}
					});
				}
			}
        }
        UpdateShader();
        
        // Animation events on the model call back into this actor.
        animEventController = mObject.AddComponent<ZooAnimationEvent>();
        animEventController.Init(this);
        
        // 设置括动画粗模的 parent节点为 actor根节点。 因为角色有多个节点，比如王后角色有多层嵌套
        mObject.transform.parent = transform;
        
		// The model is raised by ObjectOffsetY; a mounted actor replaces this below.
		float objH = data.GetFloat("ObjectOffsetY");

		mObject.transform.localPosition = new UnityEngine.Vector3 (0f, objH, 0f);

		// With p as the mount's Dummy_Mount local position, the rider is placed at p and the mount
		// is parented under the rider at -p, so the mount's root stays at the actor's origin. The
		// final re-parent to Dummy_Mount_Best keeps that world placement, because assigning
		// Transform.parent preserves world position.
		if (Info.mountId != 0 && !isTransformer) {

			// 将角色粗模o的位置 按照坐骑的dummy进行偏移
			UnityEngine.Transform parentnode = FindTransform (m_mount_object.transform, "Dummy_Mount");
			parentnode.parent = m_mount_object.transform;

			UnityEngine.Vector3 mountLocPostion = parentnode.localPosition; 
			mObject.transform.localPosition = mountLocPostion;

			UnityEngine.Transform mountBestParent = FindTransform (mObject.transform, "Dummy_Mount_Best");
			m_mount_object.transform.parent = mObject.transform;
			m_mount_object.transform.localPosition = UnityEngine.Vector3.zero;
			m_mount_object.transform.localRotation = new UnityEngine.Quaternion(0f, 0f, 0f, 1f);

			// 之前为了保持动作的高度一致，将坐骑的动作也进行了 坐骑dummy的偏移。这会 造成坐骑根本对角色进行 根运动 时 导致坐骑部分走入空中
			// 通过调整 动画的根节点，去除蹦坐骑 从根骨头进行的偏移。就可以减法调整坐骑  mountBestParent 节点的位置，使现在不应该影响的  mountBestParent节点 不受原先的偏移
			m_mount_object.transform.localPosition = new UnityEngine.Vector3( -mountLocPostion.x, -mountLocPostion.y, -mountLocPostion.z  );

			m_mount_object.transform.parent = mountBestParent;
		}

        // Pets hide their bounding-box mesh and use the shared mount controller, filled with the
        // pet's mount clip list.
        if (Info.isPet)
        {
            UnityEngine.Transform meshNode = mObject.transform.Find("Boundingbox");
            
            if (meshNode)
            {
                meshNode.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
            }
            
            mAnimator = mObject.GetComponent<UnityEngine.Animator>();
            mAnimator.applyRootMotion = false;
            overrideController = new UnityEngine.AnimatorOverrideController();
            overrideController.runtimeAnimatorController = Singleton<ResManager>.inst.ResLoad("Character/BaseAnimator/Mount Animator Controller", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
            mAnimator.runtimeAnimatorController = overrideController;

            //优化动作查找
            string statepath = "Character/player/pet/Pet_" + petData.GetInt("Model") + "/Pet_" + petData.GetInt("Model") + "_mountAnimationList";
            
            UnityEngine.GameObject go = Singleton<ResManager>.inst.ResLoad(statepath, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;

            AnimClipPath acp = go.GetComponent<AnimClipPath>();
            ZALVEROUtil.ForEach(acp.anims, delegate(UnityEngine.AnimationClip anim) {
                if (!m_is_legacy)
                {
                    if (anim != null)
                        overrideController[anim.name] = anim;
                }
            });

        }
        else
        {

			// The clip list depends on mount and costume. Data.Name "Abc", unmounted and without a
			// costume, loads Character/Abc/Abc_AnimationList; a costume uses the Job row's type
			// instead of the name.
			if (m_info.mountId == 0) {

				if (Info.rootId != 0){
 					animClipPath = "Character/" + jobData.GetString ("type") + "/" + jobData.GetString ("type") + "_AnimationList";
				} else {
 					animClipPath = ("Character/" + data.Name + "/" + data.Name + "_AnimationList");
				}

			} else {
			
				if (Info.rootId != 0) {
					animClipPath = ("Character/" + jobData.GetString ("type") + "/" + jobData.GetString ("type") + "_MountAnimationList");
				} else {
					animClipPath = ("Character/" + data.Name + "/" + data.Name + "_MountAnimationList");
				}
			}

			// 使用base动画点的模板动画配置
			if (isNeedDelayBind) {
				// A delayed build uses the template list from GetAnimPath.
				animClipPath = GetAnimPath();
			}

            UnityEngine.GameObject go = Singleton<ResManager>.inst.ResLoad(animClipPath, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
            AnimClipPath acp = go.GetComponent<AnimClipPath>();
            
            // The clip-list asset decides whether the whole model uses legacy Animation or an
            // Animator.
            m_is_legacy = acp.is_legacy;
            if (!m_is_legacy)
            {
                mAnimator = mObject.GetComponent<UnityEngine.Animator>();
                mAnimator.applyRootMotion = false;
                overrideController = new UnityEngine.AnimatorOverrideController();
                if (UnityEngine.Application.loadedLevelName != "testScene")
                {
                    if (Info.IsMonster)
                    {
						overrideController.runtimeAnimatorController = Singleton<ResManager>.inst.ResLoad("Character/BaseAnimator/Monster Animator Controller", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
                    }
                    else
                    {
						overrideController.runtimeAnimatorController = Singleton<ResManager>.inst.ResLoad("Character/BaseAnimator/Pc Base Animator Controller", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
                    }
                }
                else
                {
                    overrideController.runtimeAnimatorController = UnityEngine.Resources.Load("UI/Tool/animator") as RuntimeAnimatorController;
                }

                mAnimator.runtimeAnimatorController = overrideController;
            }
            else
            {
                mAnimation = mObject.animation;
            }

            // Each clip is registered under its own name, which is the name PlayAnim and
            // PlaySkillAnim later ask for.
            ZALVEROUtil.ForEach(acp.anims, delegate(UnityEngine.AnimationClip anim) {
                
                if (!m_is_legacy)
                {
                    if (anim)
                    {
                        overrideController[anim.name] = anim;
					}
                }
                else
                {
                    mAnimation.AddClip(anim, anim.name);
                }
            });
        }

        BindPosition(true);
        SetLookAngle();

        // Non-PCs take hitDelay from the Action row; bosses also take hitDelay2.
        if (!Info.isPc)
        {
            hitDelay = data.Get("hitDelay").GetFloat();
        }

        if (Info.isBoss)
        {
            hitDelay2 = data.Get("hitDelay2").GetFloat();
        }

        if (UnityEngine.Application.loadedLevelName != "testScene")
        {

            // The FSM starts only outside testScene, after the model and animations exist.
            InitFSM();

            // The local character gets input, a fixed smaller collider and, unless this is a
            // preview, the game camera.
            if (Info.isPc && Info.uid == PLAYER.current_character_uid)
            {
                gameObject.AddComponent<CharacterInput>().Init();
                BoxCollider bcollider = transform.GetComponent<BoxCollider>();
                bcollider.center = new Vector3(-0.04f, 0.26f, 0);
                bcollider.size = new Vector3(0.59f, 0.59f, 0.59f);

				if (!isPreviewModel)
				{
					InitM3Camera();
				}
            }
            
            damages = new Queue<KeyValuePair<int, bool>>();
        }
        else
        {
            if (!isPreviewModel)
            {
                InitM3Camera();
            }
        }

        // Resets the dummy cache so lookups search the new model.
        dummy = new Dictionary<string, Transform>();
        // Shows alpha-cut materials 0.2 s later; see SetRenderVisible.
        Invoke("SetRenderVisible", 0.2f);
        
        // A delayed build is queued for a rebuild; otherwise the model's local rotation is reset,
        // though goods keep theirs.
        if (isNeedDelayBind)
        {
            Singleton<CharacterManager>.inst.ReloadNPCList.Add(this);
        }
        else 
        if (!Info.IsGoods)
        {
            UpdateObjectTransform();
        }
	}

    /// <summary>
    /// Starts the coroutine build. Unlike SetActorInfo, it does not assign m_info, so Info must
    /// already hold this actor's record.
    /// </summary>
    public void SetActorInfoAsync(Share.Actor_Info info)
    {
		CharacterManager.AsyncInfo aInfo = Singleton<CharacterManager>.inst.GetResponseAsyncInfo(info.jobID);
        
		StartCoroutine(BuildActorAsync (info,aInfo));
    }

	/// <summary>
	/// Coroutine build. It waits the configured AsyncDelay and until GuideManager has begun, then
	/// resolves the same data rows as BuildActor. It loads the clip list and prefab from cache,
	/// Resources or asset bundles across frames, builds the model, and marks asyncInfo as loaded so
	/// later BuildActor calls stop falling back. It reuses overrideController from an earlier build
	/// instead of creating one.
	/// </summary>
	private IEnumerator BuildActorAsync(Share.Actor_Info info,CharacterManager.AsyncInfo asyncInfo = null)
    {
		#region search need resource
		float delay = PLAYER.GameConfig.Get("AsyncDelay").GetFloat("delay");
		
		// A Sync setting of "true" loads missing bundles in one blocking call instead of across
		// frames.
		bool sync = PLAYER.GameConfig.Get("Sync").GetString("default") == "true" ? true : false ;
		yield return new WaitForSeconds(delay);

        // No model is built before GuideManager reports Begin; the coroutine yields one frame at a
        // time until then.
        while (!Singleton<GuideManager>.inst.Begin)
        {
            yield return null;
        }

		string characterType = info.jobID;

		string actionType;

		// Same row resolution as BuildActor, without the delayed-bind fallback and without the
		// trigger and goods HP setup.
		if (Info.isPc) {
			
			int suitType = Info.rootId;
			if (UnityEngine.Application.loadedLevelName != "SelectCharacter" && 
                UnityEngine.Application.loadedLevelName != "CreateCharacter" && 
                IsMyActor && 
                QuestManager.curMainQuest != null && 
                QuestManager.curMainQuest.Transformer_Type != string.Empty  && 
                !isPreviewModel) {
            
				actionType = QuestManager.curMainQuest.Transformer_Type;
				jobData = DataProperty.DataListManager.inst.GetData("Job", characterType);
				isTransformer = true;

			} else if (suitType != 0) {
				Data suitData = DataProperty.DataListManager.inst.GetData("Card", suitType);
				actionType = suitData.Name;
            
				jobData = DataProperty.DataListManager.inst.GetData("Job", characterType);
				isTransformer = false;
			} else {
				jobData = DataProperty.DataListManager.inst.GetData("Job", characterType);
            
				actionType = jobData.GetString("type");
				isTransformer = false;
			}



		} else if (Info.IsTrigger) {
			npcData = DataProperty.DataListManager.inst.GetData("NPC", characterType);
			ZooUtil.DataNullCheck(npcData, "triggerMeta " + characterType, true);
			actionType = npcData.GetString("type");
			if (actionType == "ZoneMove") {
				isTriggerWarp = true;
			}
		} else if (Info.isPet) {
			petData = DataProperty.DataListManager.inst.GetData("Pet", characterType);
			if(petData == null)
			{
				petData = DataProperty.DataListManager.inst.GetData("PetMounts", characterType);
			}
			actionType = petData.GetString("type");
		} else if (Info.IsGoods) {
			GoodsData = DataProperty.DataListManager.inst.GetData("Goods", characterType);
			ZooUtil.DataNullCheck(GoodsData, "triggerMeta " + characterType, true);
			actionType = GoodsData.GetString("type");
		}  else if (Info.isWeddingModel) {
			int suitType = Info.rootId;
			Data suitData = DataProperty.DataListManager.inst.GetData("Card", suitType);
			actionType = suitData.Name;
			
			jobData = DataProperty.DataListManager.inst.GetData("Job", characterType);
			isTransformer = false;
		} else {
			monsterData = DataProperty.DataListManager.inst.GetData("Monster", characterType);
			actionType = monsterData.GetString("type");
		}

		
		data = DataProperty.DataListManager.inst.GetData("Action", actionType);
		
		ZooUtil.DataNullCheck(data, "actionMeta " + actionType, true);

		string prefabPath = string.Empty;
		
		if (Info.isPet)
		{
            prefabPath = "Character/player/pet/Pet_" + petData.GetInt("Model") + "/Pet_" + petData.GetInt("Model");
		}
		else
		{
			if (Info.rootId != 0 && (Info.isPc || Info.isWeddingModel))
			{
				prefabPath = "Character/player/costume/" + data.Name;
			}
			else
			{
				prefabPath = "Character/" + data.Name + "/" + data.Name ;
			}
		}

		string animClipPath = "";

        AnimClipPath mountanimClips = null;
        AnimClipPath animClips = null;

		// Pets only need their mount clip list here; other actors load their own list through the
		// bundle path below.
		if (info.isPet) {

			string mountanimClipPath = ("Character/player/pet/Pet_" + petData.GetInt("Model") + "/Pet_" + petData.GetInt("Model") + "_mountAnimationList");

			GameObject mountgo = Singleton<ResManager>.inst.ResLoad(mountanimClipPath, typeof(GameObject)) as GameObject;
			mountanimClips = mountgo.GetComponent<AnimClipPath>();
		} else {

			// Load Action Daata
			if (info.mountId == 0) {
				
				if (info.rootId != 0) {
					animClipPath = ("Character/" + jobData.GetString ("type") + "/" + jobData.GetString ("type") + "_AnimationList");
				} else {
					animClipPath = ("Character/" + data.Name + "/" + data.Name + "_AnimationList");
				}
				
			} else {
				
				if (info.rootId != 0) {
					animClipPath = ("Character/" + jobData.GetString ("type") + "/" + jobData.GetString ("type") + "_MountAnimationList");
				} else {
					animClipPath = ("Character/" + data.Name + "/" + data.Name + "_MountAnimationList");
				}
			}

            GameObject go = null;
            
            // Lookup order: the ResManager cache; Resources when no bundle path is mapped; an
            // already loaded bundle; otherwise the bundle is loaded, synchronously or across
            // frames. A bundle result is cached with AddAssetData.
            go = Singleton<ResManager>.inst.CheckExist(animClipPath) as GameObject;
            if (go == null)
            {
                AssetBundleRequest request = null;
                AssetBundleCreateRequest createRequset = null;

				string path = Singleton<ResManager>.inst.GetAssetPath(animClipPath);
				string lastPath = Singleton<ResManager>.inst.GetResLastPath(animClipPath);
				if (path == string.Empty)
				{
					go = Singleton<ResManager>.inst.ResLoad(animClipPath, typeof(GameObject)) as GameObject;
				}
				else
				{
                    AssetBundle assetBundle = Singleton<ResManager>.inst.GetBundleLoaded("Resource/" + path);
					if(assetBundle == null)
					{                        
						// 非同步读取ab包
						if (sync)
                        {
                            assetBundle = Singleton<ResManager>.inst.LoadBundleSync("Resource/" + path);
                        }
						else
						{
                            createRequset = Singleton<ResManager>.inst.ResLoadAssetAsync(path);
							
	                        // Yields one frame at a time until the bundle request completes.
	                        while (!createRequset.isDone)
	                        {
	                            yield return null;
	                        }
	                        
							assetBundle = createRequset.assetBundle;
							
							path = path.Replace(".unity3d","");
							
							while(assetBundle == null)
							{
								yield return null;
							}
							
							Singleton<ResManager>.inst.AddAssetRef("Resource/"+path, assetBundle);
                        }
                        
                        // The asset is loaded from the bundle asynchronously, and the coroutine
                        // yields until the request is done.
                        request = Singleton<ResManager>.inst.ResLoadAsync(assetBundle, lastPath, typeof(GameObject));
						while(!request.isDone)
						{
							yield return null;
						}
						
						go = request.asset as GameObject;
                        
						
						
					}
					else
                    {

						go = Singleton<ResManager>.inst.ResLoadByBundle(assetBundle, lastPath, typeof(GameObject)) as GameObject;
						
					}

					Singleton<ResManager>.inst.AddAssetData (animClipPath, go);
				}
                
            }

            // The clip list decides legacy or Animator for this build too.
            animClips = go.GetComponent<AnimClipPath>();
            m_is_legacy = animClips.is_legacy;
		}

		//!! prefab
		GameObject prefab = null;
		// The prefab uses the same cache, Resources and bundle order as the clip list above.
		prefab = Singleton<ResManager>.inst.CheckExist(prefabPath) as GameObject;
		
		if (prefab == null)
		{
			AssetBundleRequest request = null;
			AssetBundleCreateRequest createRequset = null;

			string path = Singleton<ResManager>.inst.GetAssetPath (prefabPath);
			string lastPath = Singleton<ResManager>.inst.GetResLastPath(prefabPath);
			if (path == string.Empty)
			{
				prefab = Singleton<ResManager>.inst.ResLoad(prefabPath, typeof(GameObject)) as GameObject;
			}
			else
			{
				
				AssetBundle assetBundle = Singleton<ResManager>.inst.GetBundleLoaded("Resource/" + path);
				
				if(assetBundle == null)
				{
						
					// 非同步读取ab包
					if (sync)
                    {
                        assetBundle = Singleton<ResManager>.inst.LoadBundleSync("Resource/" + path);
                    }
                    else
					{
                        createRequset = Singleton<ResManager>.inst.ResLoadAssetAsync(path);
						
                        while (!createRequset.isDone)
                        {
                            yield return null;
                        }
                        
						assetBundle = createRequset.assetBundle;
						
						path = path.Replace(".unity3d","");
						
						while(assetBundle == null)
						{
							yield return null;
						}

                        Singleton<ResManager>.inst.AddAssetRef("Resource/" + path, assetBundle);
                    }
                    
					//一定有资源在包裹里, 不做没有null的判断
                    request = Singleton<ResManager>.inst.ResLoadAsync(assetBundle, lastPath, typeof(GameObject));
					while(!request.isDone)
					{
						yield return null;
					}
					
					prefab = request.asset as GameObject;
				}
				else
				{
					prefab = Singleton<ResManager>.inst.ResLoadByBundle(assetBundle, lastPath, typeof(GameObject)) as GameObject;
					
				}

				Singleton<ResManager>.inst.AddAssetData (prefabPath, prefab);
			}
		
		}

		ZooUtil.DataNullCheck(prefab, "prefab " + prefabPath, true);

		#endregion

		#region setup character mesh
		
		//！！ clear gameobject info
		UnityEngine.Vector3 originScale = new UnityEngine.Vector3 (1f, 1f, 1f);
		// Keeps the previous model's scale; a first build uses 1.
		if (mObject != null) {
			originScale = mObject.transform.localScale ;
			Destroy (mObject);
		}
        
		mObject = UnityEngine.Object.Instantiate (prefab) as UnityEngine.GameObject;

		mObject.transform.localScale = originScale;


		if (info.isPc || info.isAPC || Info.isWeddingModel) {

			if(!isTransformer)
			{
				m_dummy_eye = FindTransform (mObject.transform, "Dummy_Eye");
				m_dummy_head_top = FindTransform (mObject.transform, "Dummy_Head_Top");
				m_dummy_head_middle = FindTransform (mObject.transform, "Dummy_Head_Middle");
				m_dummy_head_bottom = FindTransform (mObject.transform, "Dummy_Head_Bottom");
				
				m_dummy_mount = FindTransform (mObject.transform, "Dummy_Mount");
				m_dummy_root = FindTransform (mObject.transform, "Dummy_Root");
				
				m_dummy_lweapon_astd = FindTransform (mObject.transform, "Dummy_LWeapon");
				m_dummy_rsheild_astd = FindTransform (mObject.transform, "Dummy_RShield");
				m_dummy_rbook_astd = FindTransform (mObject.transform, "Dummy_RBook");
				
				// 武器// 盾牌// 魔杖
				m_dummy_b_lweapon_sword_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Sword");
				m_dummy_b_lweapon_rod_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Rod");
				m_dummy_b_lweapon_throd_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_ThRod");
				m_dummy_b_lweapon_polearm_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Polearm");//长杆
				m_dummy_b_lweapon_bow_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Bow");//弓
				m_dummy_b_lweapon_crossbow_std = FindTransform (mObject.transform, "Dummy_B_LWeapon_Crossbow");
				m_dummy_b_rweapon_shield_std = FindTransform (mObject.transform, "Dummy_B_RWeapon_Shield");
				
				m_dummy_b_rweapon_std = FindTransform (mObject.transform, "Dummy_B_RWeapon");
				
				m_dummy_prop_lweapon_prop = FindTransform (mObject.transform, "Dummy_Prop_LWeapon");
				m_dummy_prop_rweapon_prop = FindTransform (mObject.transform, "Dummy_Prop_RWeapon");
				
				m_dummy_wings = FindTransform (mObject.transform, "Dummy_ChiBang");
				
				//LoadMount
				BindMount(info.mountId);
				//equip weapon
				GetEquip(info.weaponBL, 0, false);
				GetEquip(info.headTopId, 6, false);
				GetEquip(info.headMiddleId, 7, false);
				GetEquip(info.headBottomId, 8, false);
				GetEquip(info.rootId, 9, false);
			}

		    
		}

		UpdateShader();
		
		animEventController = mObject.AddComponent<ZooAnimationEvent>();
		animEventController.Init(this);

		mObject.transform.parent = transform;
		// Unlike BuildActor, no ObjectOffsetY is applied here.
		mObject.transform.localPosition = UnityEngine.Vector3.zero;

		#region MountProcess
		
		// Same mount placement arithmetic as in BuildActor: the rider sits at p and the mount sits
		// under it at -p.
		if (info.mountId != 0 && !isTransformer) {
			
			// 将角色粗模o的位置 按照坐骑的dummy进行偏移
			UnityEngine.Transform _petBackSlot = FindTransform (m_mount_object.transform, "Dummy_Mount");
			_petBackSlot.parent = m_mount_object.transform;
			UnityEngine.Vector3 _locPos = _petBackSlot.localPosition;
			mObject.transform.localPosition = _locPos;

			UnityEngine.Transform _petParent = FindTransform (mObject.transform, "Dummy_Mount_Best");
			m_mount_object.transform.parent = mObject.transform;
			m_mount_object.transform.localPosition = UnityEngine.Vector3.zero;
			m_mount_object.transform.localRotation = new UnityEngine.Quaternion(0f, 0f, 0f, 1f);
			m_mount_object.transform.localPosition = new UnityEngine.Vector3( -_locPos.x, -_locPos.y, -_locPos.z  );
			m_mount_object.transform.parent = _petParent;

		}
		
		#endregion
		#endregion

		#region lodAnimatorController

		// Assumes the model prefab has an Animator.
		mAnimator = mObject.GetComponent<UnityEngine.Animator>();
		mAnimator.applyRootMotion = false;
		
		if (Info.isPet)
		{
			// Pets rely on overrideController existing from a previous build.
			mAnimator.runtimeAnimatorController = overrideController;

			ZALVEROUtil.ForEach(mountanimClips.anims, delegate(UnityEngine.AnimationClip anim) {
				if (!m_is_legacy)
				{
					if (anim != null)
						overrideController[anim.name] = anim;
				}
			});
		}
		else
		{

			if (!m_is_legacy)
			{

				mAnimator.runtimeAnimatorController = overrideController;
			}
			else
			{
				mAnimation = mObject.animation;
			}



			// load mountmodel if has
			if (info.mountId != 0 && !isTransformer)
			{

				// A mounted actor's mount controller is created here, as in BuildActor.
				mountAnimator = m_mount_object.GetComponent<Animator>();
				mountAnimator.applyRootMotion = false;
				mountoverrideController = new AnimatorOverrideController();
				mountoverrideController.runtimeAnimatorController = Singleton<ResManager>.inst.ResLoad("Character/BaseAnimator/Mount Animator Controller", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
				mountAnimator.runtimeAnimatorController = mountoverrideController;

				int modelID = DataProperty.DataListManager.inst.GetData("PetMounts", info.mountId).GetInt("Model");
				string mountanimClipPath = ("Character/player/pet/Pet_" + modelID + "/Pet_" + modelID + "_mountAnimationList");
				GameObject mountgo = Singleton<ResManager>.inst.ResLoad(mountanimClipPath, typeof(GameObject)) as GameObject;
				mountanimClips = mountgo.GetComponent<AnimClipPath>();
				
				ZALVEROUtil.ForEach(mountanimClips.anims, delegate(UnityEngine.AnimationClip anim) {
					if (!m_is_legacy)
					{
						mountoverrideController[anim.name] = anim;
					}
				});
			}

			ZALVEROUtil.ForEach(animClips.anims, delegate(UnityEngine.AnimationClip anim) {
				if (!m_is_legacy)
				{
                    if (anim)
					    overrideController[anim.name] = anim;
				}
				else
				{
					mAnimation.AddClip(anim, anim.name);
				}
			});
		}
		#endregion

		#region InitSystemSetting
		
		if (!info.isPc)
		{
			hitDelay = data.Get("hitDelay").GetFloat();
		}
		
		if (info.isBoss)
		{
			hitDelay2 = data.Get("hitDelay2").GetFloat();
		}

		// Marking the job as loaded makes later BuildActor calls for other actors use their real
		// assets.
		if (asyncInfo != null) {
			asyncInfo.Loaded = true;
		}

		Invoke("SetRenderVisible", 0.2f);
        
		// After 0.1 s, PCs outside town snap to astd and everyone else to std.
		yield return new WaitForSeconds(0.1f);

		if (!Singleton<MapManager>.inst.IsTown() && Info.isPc) {
			//to fix:  battle other but anim not enter
			mAnimator.CrossFade("astd", 0f);
		}
		else
		{
			//to fix:  battle other but anim not enter
            mAnimator.CrossFade("std", 0f);
		}

		
		UpdateObjectTransform();
		
		#endregion



	}

    /// <summary>
    /// Runs the same cache, Resources and bundle lookup as BuildActorAsync for one prefab path.
    /// When the prefab comes from a bundle, it is stored in ResManager with AddAssetData.
    /// </summary>
    private IEnumerator AsyncLoad(string prefabPath, GameObject prefab, bool sync = false)
    {
        prefab = Singleton<ResManager>.inst.CheckExist(prefabPath) as GameObject;

        if (prefab == null)
        {
            AssetBundleRequest request = null;
            AssetBundleCreateRequest createRequset = null;

            string path = Singleton<ResManager>.inst.GetAssetPath(prefabPath);
            string lastPath = Singleton<ResManager>.inst.GetResLastPath(path);
            if (path == string.Empty)
            {
                prefab = Singleton<ResManager>.inst.ResLoad(prefabPath, typeof(GameObject)) as GameObject;
            }
            else
            {

                AssetBundle assetBundle = Singleton<ResManager>.inst.GetBundleLoaded("Resource/" + path);

                if (assetBundle == null)
                {

                    // 非同步读取ab包
                    if (sync)
                    {
                        assetBundle = Singleton<ResManager>.inst.LoadBundleSync("Resource/" + path);
                    }
                    else
                    {
                        createRequset = Singleton<ResManager>.inst.ResLoadAssetAsync(path);

                        while (!createRequset.isDone)
                        {
                            yield return null;
                        }

                        assetBundle = createRequset.assetBundle;

                        path = path.Replace(".unity3d", "");

                        while (assetBundle == null)
                        {
                            yield return null;
                        }

                        Singleton<ResManager>.inst.AddAssetRef("Resource/" + path, assetBundle);
                    }

                    //一定有资源在包裹里, 不做没有null的判断
                    request = Singleton<ResManager>.inst.ResLoadAsync(assetBundle, lastPath, typeof(GameObject));
                    while (!request.isDone)
                    {
                        yield return null;
                    }

                    prefab = request.asset as GameObject;

                }
                else
                {
                    prefab = Singleton<ResManager>.inst.ResLoadByBundle(assetBundle, lastPath, typeof(GameObject)) as GameObject;
                }

                Singleton<ResManager>.inst.AddAssetData(prefabPath, prefab);
            }
        }
    }
    #endregion

    #region Render
    
    /// <summary>
    /// Alpha-cut materials are made visible 0.2 s after each enable. GetEquip and SetSkillWings
    /// toggle enabled, so they trigger this too.
    /// </summary>
    void OnEnable()
    {
        Invoke("SetRenderVisible", 0.2f);
    }

    /// <summary>
    /// Parameterless form for Invoke, which calls methods by name without arguments.
    /// </summary>
    void SetRenderVisible()
    {
        SetRenderVisible(true);
    }
    
    /// <summary>
    /// Sets _Cutoff on every child renderer using one of the listed character shaders. With an
    /// alpha cutoff test, 0.5 lets normal pixels pass, and 1.5 is above every alpha value in 0–1,
    /// so the model disappears.
    /// </summary>
    void SetRenderVisible(bool visible)
    {
        Renderer[] rs = transform.GetComponentsInChildren<Renderer>();
        
        foreach(Renderer r in rs)
        {
			if (("M3CharacterShader" == r.material.shader.name) ||
				("Adaptation/M3HeadTopShader" + Adaptation.GetAdaptionShader() == r.material.shader.name) ||
				("Adaptation/M3HeadPreview" + Adaptation.GetAdaptionShader() == r.material.shader.name) ||
				(r.material.shader.name == "M3CharacterShader_alpha"))
            {
                
                r.material.SetFloat("_Cutoff", visible ? 0.5f : 1.5f);
            }
        }
    }

    /// <summary>
    /// true creates the LifeGauge bar once and fills it through UpdateGuage; false destroys it.
    /// </summary>
    public void SetVisibleTitle(bool isVisible)
    {
        if (isVisible)
        {
            if (m_gaugeBar == null)
            {
                UnityEngine.GameObject obj = OBJ.CreateObject("UI/LifeGauge", UI.GetGroupTitle(), true);
                obj.transform.localPosition = Vector3.zero;
                m_gaugeBar = obj.GetComponent<ZooGauageBar>();
                UpdateGuage();
            }
        }
        else
        {
            if (m_gaugeBar != null)
            {
                Destroy(m_gaugeBar.gameObject);
                m_gaugeBar = null;
            }            
        }
    }

    /// <summary>
    /// Title text or texture name for Info.titleID; a texture name in the Title row takes
    /// precedence. Ids below the TitleShowLimit default are blanked, so with a limit of 100, title
    /// 50 shows nothing. An id of 0 or below gives an empty string.
    /// </summary>
    private string GetTitle(out bool isTexture)
    {
        string title = string.Empty;
        isTexture = false;
        if (Info.titleID > 0)
        {
            var data = DataListManager.inst.GetData("Title", Info.titleID);
 
			if (string.IsNullOrEmpty(data.GetString("NameTexture"))){
				isTexture = false;
				title = data.Name;
			}else{
				isTexture = true;
				title = data.GetString("NameTexture");
			}
			

            var Gcf_data = PLAYER.GameConfig.Get("TitleShowLimit");
            int Gcf_default = Gcf_data.GetInt("default");
            
            if (Info.titleID < Gcf_default)
            {
                title = string.Empty;
            }
        }
        return title;
    }

    /// <summary>
    /// Maps the Title row's effcolor name to RGB values given as 0–255 steps divided by 255.
    /// Unknown names, and actors without a title, get black.
    /// </summary>
    private Color GetTitleEffColor()
    {
        if (Info.titleID > 0)
        {
            var data = DataListManager.inst.GetData("Title", Info.titleID);

            string colorstring = data.GetString("effcolor");

            switch (colorstring)
            {
                case "green":
                    return new Color(71 / 255.0f, 112 / 255.0f, 48 / 255.0f) ;
                case "blue":
                    return new Color(99 / 255.0f, 159 / 255.0f, 219 / 255.0f);
                case "purple":
                    return new Color(145 / 255.0f, 127 / 255.0f, 227 / 255.0f);
                case "orange":
                    return new Color(191 / 255.0f, 98 / 255.0f, 48 / 255.0f) ;
                case "gold":
                    return new Color(148 / 255.0f, 138 / 255.0f, 0 / 255.0f) ;
                default:
                    break;
            }
            
            return Color.black;

        }
        return Color.black;
    }

    
    /// <summary>
    /// Initialises the gauge bar. The icon is chosen by actor kind and the label offset comes from
    /// the Action row, raised by 0.05 when mounted. A monster's offset is scaled by 1 + (Scale − 1)
    /// × 0.5, so Scale 2 gives 1.5. The name colour follows the PVP mode, the camp and the family
    /// war. m_gaugeBar and data must already be set.
    /// </summary>
    public void UpdateGuage()
    {
        float scale = 1.0f;

        string iconpath = "gauge_bar_green";
        
        if (Info.IsMonster)
        {
            iconpath = "gauge_bar_red";
            scale = 1 + (DataListManager.inst.GetData("Monster", Info.jobID).GetFloat("Scale") - 1)*0.5f;
        }
        else if (Info.IsTrigger)
        {
            iconpath = DataListManager.inst.GetData("NPC", Info.jobID).GetString("Icon");
        }
        else if (Info.isPet)
        {
            iconpath = null;
        }

		float offsetx = data.Get("labelOffsetX").GetFloat();
		float offsety = data.Get("labelOffsetY").GetFloat();

		if (Info.mountId != 0) {
			offsety +=0.05f;
		}

        Color color = COLOR.WhiteColor;

        // PVE and camp war colour pets by quality and monsters with the monster colour. Camp war
        // also marks players of another camp. Honor battle marks every PC except the local one,
        // and a family war marks members of other families in red.
        if (Singleton<MapManager>.inst.PVPType == Util.PVPType.PVE)
        {
            //画面生物头顶的名称
            if (Info.isPet)
            {
                DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("Pet", Info.jobID);
                color = COLOR_CARD.GetQualityColor(petData.GetInt("Quality"), false, false);
            }
            else if (Info.IsMonster)
            {
                color = COLOR.TitleMonColor;
            }
        }
        else if (Singleton<MapManager>.inst.PVPType == Util.PVPType.CampWar)
        {
            //阵营战的名称颜色，不区分阵营
            if (Info.isPet)
            {
                DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("Pet", Info.jobID);
                color = COLOR_CARD.GetQualityColor(petData.GetInt("Quality"), false, false);
            }
            else if (Info.IsMonster)
            {
                color = COLOR.TitleMonColor;
            }
            else
            {
                if (PLAYER.CurrentActorInfo.Camp != Info.Camp && !Info.IsTrigger && !Info.IsGoods)
                {
                    color = COLOR.TitleMonColor;
                }
            }
        }
		else if (Singleton<MapManager>.inst.PVPType == Util.PVPType.HonorBattle)
		{
            if (Info.isPet)
            {
                DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("Pet", Info.jobID);
                color = COLOR_CARD.GetQualityColor(petData.GetInt("Quality"), false, false);
            }
            else if (Info.IsMonster)
			{
				color = COLOR.TitleMonColor;
			}
			else if(Info.isPc) 
			{
				if(IsMyActor == false)
					color = COLOR.TitleMonColor;
			}

			
		} else if (FamilyBattleManager.inst.isInFamilyWar) {
			if(Info.FamilyID != FamilyManager.Inst.RealTimeFamilyId && Info.uid != PLAYER.current_character_uid)
				color = COLOR.RedColor;
		}


		string type = string.Empty;
		if (Info.Camp == Util.CampType.FREEDOM) {
			type = "zylm";
		} else if (Info.Camp == Util.CampType.ROYAL) {
			type = "hjwd";
		}



		bool isTexture = false;
		string title = GetTitle (out isTexture);

		Color titleEffColor = GetTitleEffColor();
        if (Info.IsFlag)
        {
            if (Info.Camp == Util.CampType.FREEDOM)
            {
                Info.name = TEXT.LABEL("ZYLM");
            }
            else if (Info.Camp == Util.CampType.ROYAL)
            {
                Info.name = TEXT.LABEL("HJWD");
            }
            else
            {
                Info.name = GoodsData.GetString("NpcName");
            }
        }																				


        // Offsets are multiplied by the monster scale before the bar is placed.
        m_gaugeBar.Init(Info.name, iconpath, offsetx * scale, offsety * scale, Info.IsTrigger, false, Info.id, color, type, title, isTexture, titleEffColor);

		// The bar starts filled from the current hp, and the camp marker shows at full HP.
		if (Info.nature.ContainKey (NatureType.PRO_MAX_HP)) {
			m_gaugeBar.SetState (Info.hp, Info.nature [NatureType.PRO_MAX_HP],false);

			if(Info.Camp != Util.CampType.NONE && Info.hp == Info.nature[NatureType.PRO_MAX_HP])
			{
				m_gaugeBar.SetCampVisible(true);
			}
		}
		
		m_gaugeBar.ShowGem(Info.gemId.ToString());
    }

    /// <summary>
    /// Polls every 0.2 s until the bar exists and is active, then applies the title.
    /// </summary>
    public IEnumerator DelayChangeTitle(int title)
    {
        while (m_gaugeBar == null || !m_gaugeBar.gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.2f);
        }
        ChangeTitle(title);
    }

    public void ChangeTitle(int titleId)
    {
        // Removing the title (-1) on the local actor first marks the equipped entry as unequipped.
        // This has to happen before Info.titleID is overwritten below.
        if (titleId == -1 && IsMyActor)
        {
            PLAYER.titleDic[Info.titleID].isEquip = -1;
        }

        Info.titleID = titleId;
        // Creates a bar when none exists, then refreshes only its title.
        if(m_gaugeBar == null)
        {
            UnityEngine.GameObject obj = OBJ.CreateObject("UI/LifeGauge", UI.GetGroupTitle(), true);
            m_gaugeBar = obj.GetComponent<ZooGauageBar>();
        }

        bool isTexture;
        string title = GetTitle(out isTexture);
        Color titleEffColor = GetTitleEffColor();
        m_gaugeBar.ChangeTitle(title, isTexture, titleEffColor);
    }

    /// <summary>
    /// isUpdateInfo first pulls the position from Info.cPos. The transform moves only when
    /// m_position differs from m_last_position, and the bar follows view_position on every call.
    /// </summary>
    public void BindPosition(bool isUpdateInfo = false)
    {
        if (isUpdateInfo)
        {
            m_position = Info.cPos;
        }

        if (m_last_position != m_position)
        {
            view_position.x = m_position.x;
            view_position.z = m_position.y;
            view_position = Singleton<MapManager>.inst.GetViewPosition(view_position);

            transform.position = view_position;
        }
        
        if (m_gaugeBar != null)
        {
            m_gaugeBar.BindPosition(view_position);
        }    
	}
    #endregion
    #region Animation
    /// <summary>
    /// Maps a weapon Card id to a type name by id range, checked in order. 20000101 alone is
    /// Dagger. Each other type covers one block, for example 20200101–20210000 is Sword, so
    /// 20200150 is a Sword. Ids outside every range return an empty string, which BindWeapon treats
    /// like a sword.
    /// </summary>
    public string CheckWeaponType(int weaponID)
    {
        string weaponType = string.Empty;
        
        if (weaponID == 20000101)
        {
            weaponType = "Dagger";
        }
        else if (weaponID >= 20200101 && weaponID <= 20210000)
        {
            weaponType = "Sword";
        }
        else if (weaponID >= 20400101 && weaponID <= 20410000)
        {
            weaponType = "Rod";
        }
        else if (weaponID >= 20300101 && weaponID <= 20310000)
        {
            weaponType = "ThRod";
        }
        else if (weaponID >= 20100101 && weaponID <= 20110000)
        {
            weaponType = "Polearm";
        }
        else if (weaponID >= 20600101 && weaponID <= 20610000)
        {
            weaponType = "Bow";
        }
        else if (weaponID >= 20500101 && weaponID <= 20510000)
        {
            weaponType = "Crossbow";
        }

        return weaponType;
    }

    /// <summary>
    /// Fixed pairs of hit delays per weapon type. Daggers, swords and unknown ids use the default
    /// pair of 0.37 and 0.40.
    /// </summary>
    private void CheckhHitDelay(int weaponID)
    {
        string weaponType = CheckWeaponType(weaponID);
		switch (weaponType)
		{
			case "Rod":
				hitDelay = 0.5f;
				hitDelay2 = 0.5f;
				break;

			case "ThRod":
				hitDelay = 0.61f;
				hitDelay2 = 0.63f;
				break;

			case "Polearm":
				hitDelay = 0.64f;
				hitDelay2 = 0.49f;
				break;

			case "Bow":
				hitDelay = 0.41f;
				hitDelay2 = 0.41f;
				break;

			case "Crossbow":
				hitDelay = 0.51f;
				hitDelay2 = 0.65f;
				break;

			default:
				hitDelay = 0.37f;
				hitDelay2 = 0.40f;
				break;
		}
    }

	/// <summary>
	/// "W" gives 2; any other sex string gives 1.
	/// </summary>
	public int GetPlayerSex()
	{
		int sex_Num = 1;
		
		if (Info.sex == "W")
		{
			sex_Num = 2;
		}

		return sex_Num;
	}

	/// <summary>
	/// Resets the model's local rotation so only the actor root carries the facing.
	/// </summary>
	public void UpdateObjectTransform(){
		mObject.transform.localRotation =  new UnityEngine.Quaternion(0f, 0f, 0f, 1f);
    }
    #endregion
    #region Shader
    /// <summary>
    /// When the Action row sets use2Dshader, the shader manager is added once and initialised with
    /// the model and its Bip001 skeleton. On a rebuild, the PersonalCamera and AxisTransform
    /// children are destroyed first. A useShadow value of "false" drops the shadow.
    /// </summary>
    private void UpdateShader()
    {
        if (data.GetString("use2Dshader") == "true")
        {
            if (sm == null)
            {
                sm = gameObject.AddComponent<shader_mananger>();
            }
            else
            {
                Destroy(transform.FindChild("PersonalCamera").gameObject);
                Destroy(transform.FindChild("AxisTransform").gameObject);
            }
            
            UnityEngine.Transform objskeleton = FindTransform(mObject.transform, "Bip001");
            sm.Init(mObject, objskeleton);
            
			if (data.GetString("useShadow") == "false")
            {
                sm.DestroyShadow();
            }

        }
    }
    #endregion
    #region InitEtc
    private void InitM3Camera()
	{
        Singleton<ZooGameCamera>.inst.Init(transform, ZooGameCamera.CameraMode.Default);
    }

    //This method sets lookAngle from actor info.
    private void SetLookAngle()
    {
        // The eased Euler vector and the target angle start equal, so no turn plays when the actor
        // spawns.
        forward = new UnityEngine.Vector3(0.0f, (float)Info.lookAngle, 0.0f);
        lookAngle = Info.lookAngle;
        transform.eulerAngles = forward;
    }
    #endregion
	/// <summary>
	/// Only for the DiLei job. It spawns the effect from the Effect row keyed "220421" at the
	/// actor, multiplies the transform and particle scale by the row's Scale, and destroys it after
	/// Life seconds. A missing row or prefab ends the method quietly.
	/// </summary>
	internal void RemoveAction()
	{
		if(Info.jobID == "DiLei")
		{
            DataProperty.Data d = DataProperty.DataListManager.inst.GetData("Effect", "220421");
			if (d == null)
			{
				return;
			}
			//普通跳跃挂点配置
			UnityEngine.Object pf = Singleton<ResManager>.inst.ResLoad("Effect/" + d.GetString("PrefabPath"), typeof(GameObject));

			if (pf == null)
			{
				return;
			}

			GameObject jump = UnityEngine.Object.Instantiate(pf) as GameObject;
			
			// Init
			jump.transform.position = this.View_Pos;
			jump.transform.localScale *= d.GetFloat("Scale");

			ZALVEROUtil.ForEach(jump.GetComponentsInChildren<ParticleScaler>(), delegate(ParticleScaler p) { 
				p.particleScale *= d.GetFloat("Scale");
			});
			
			// Call Dst
			UnityEngine.GameObject.Destroy(jump, d.GetFloat("Life"));
		}
	}

    #region Comment

    public void SuperLog(params object[] msg)
    {
        
    }

    /// <summary>
    /// Reads jobData, so it needs a Job row loaded by a build.
    /// </summary>
    public int JobLevel
	{ 
		get{ 
			return jobData.GetInt("Level");
		} 
	}

	public int Level 
	{ 
		get{ 
            return Info.level;
        } 
    }

    public int Task 
    { 
        get 
        { 
            return QuestManager.curMainQuest.ID; 
        } 
    }

    /// <summary>
    /// The local actor's VIP level comes from VIPManager; other actors read it from their VIP stat.
    /// </summary>
    public int VipLevel
    { 
        get 
        {
            if (IsMyActor)
            {
                return VIPManager.Inst.VIPLevel;
            }
            else
            {
                return Info.stat["VIP"];
            }
        } 
    }
    
    #endregion

    #region Equip

    /// <summary>
    /// Replaces the head top object with the prefab for the id and attaches it to the head-top
    /// dummy. AttachToDummy does nothing when either side is missing.
    /// </summary>
    public void BindHeadTop(int headTopId)
    {
        if (m_head_top_object != null)
        {
            Destroy(m_head_top_object);
            m_head_top_object = null;
        }

		string path = "Character/player/headtop/headtop" + headTopId.ToString();
        m_head_top_object = OBJ.CreateObject(path, null, false);

        AttachToDummy(m_head_top_object, m_dummy_head_top);
    }

    public void BindHeadMiddle(int headMiddleId)
    {
        if (m_head_middle_object != null)
        {
            Destroy(m_head_middle_object);
            m_head_middle_object = null;
        }

		string path = "Character/player/headmiddle/headmiddle" + headMiddleId.ToString();
        m_head_middle_object = OBJ.CreateObject(path, null, false);

		AttachToDummy(m_head_middle_object, m_dummy_head_middle);
    }

    public void BindHeadBottom(int headBottomId)
    {
        if (m_head_bottom_object != null)
        {
            Destroy(m_head_bottom_object);
            m_head_bottom_object = null;
        }

		string path = "Character/player/headbottom/headbottom" + headBottomId.ToString();
        m_head_bottom_object = OBJ.CreateObject(path, null, false);

		AttachToDummy(m_head_bottom_object, m_dummy_head_bottom);
    }
    
    /// <summary>
    /// Id 0 leaves any existing mount object alone. Otherwise the old mount is destroyed, and the
    /// PetMounts row's model prefab is instantiated with its bounding-box mesh hidden and placed on
    /// the mount dummy; the builds re-parent it afterwards. A missing row or prefab ends the
    /// method.
    /// </summary>
    public void BindMount(int mountId)
    {
        if (mountId != 0)
        {
			if (m_mount_object != null)
			{
				Destroy(m_mount_object);
				m_mount_object = null;
			}

			DataProperty.Data pdata = DataProperty.DataListManager.inst.GetData("PetMounts", mountId);
            if(pdata == null)
            {
                return;
            }

            string path = "Character/player/pet/Pet_" + pdata.GetInt("Model") + "/Pet_" + pdata.GetInt("Model");
            
            GameObject go = Singleton<ResManager>.inst.ResLoad(path, typeof(GameObject)) as GameObject;

			if (!go) {
				return;
			}

			m_mount_object = UnityEngine.Object.Instantiate(go) as GameObject;

			UnityEngine.Transform meshNode = m_mount_object.transform.Find("Boundingbox");
			
			if (meshNode)
			{
				meshNode.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
			}

			//按挂点放置
            AttachToDummy(m_mount_object, m_dummy_mount);
        }
    }

    /// <summary>
    /// Turns the three pet effect slots on or off, touching only slots that are set.
    /// </summary>
    public void SetPetEffVisible(bool isVisible)
    {
        for (int i = 0; i < 3; i++)
        {
            if (m_pet_eff[i] != null)
            {
                if (isVisible && !m_pet_eff[i].gameObject.activeSelf)
                {
                    m_pet_eff[i].gameObject.SetActive(true);
                }
                else if (!isVisible)
                {
                    m_pet_eff[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// holdShield true leaves the shield effect as it is.
    /// </summary>
    public void SetWeaponEffVisible(bool isVisible, bool holdShield = false)
    {
        if (m_weapon_eff != null)
        {
            if (isVisible && !m_weapon_eff.gameObject.activeSelf)
            {
                m_weapon_eff.SetActive(true);
            }
            else if (!isVisible)
            {
                m_weapon_eff.SetActive(false);
            }
        }

        if (m_shield_eff != null && !holdShield)
        {
            if (isVisible && !m_shield_eff.gameObject.activeSelf)
            {
                m_shield_eff.SetActive(true);
            }
            else if (!isVisible)
            {
                m_shield_eff.SetActive(false);
            }
        }
    }

    public bool IsItemEffVisible()
    {
        if (m_ItemEffVisible ==  "FALSE")
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Equip slots by index: 0 is the weapon, 6, 7 and 8 are head top, middle and bottom, and 9
	/// stores the costume id only. The component is disabled during the change and enabled again at
	/// the end, which also schedules SetRenderVisible through OnEnable. initShader false skips
	/// renderer rebinding.
	/// </summary>
	public void GetEquip(int itemId, int equip_index, bool initShader = true){
		enabled = false;


		switch (equip_index)
        {
            case 0:
				if (m_lweapon_object != null)
				{
					GameObject.Destroy(m_lweapon_object);
					m_lweapon_object = null;
				}

				if (m_rsheild_object != null)
				{
					GameObject.Destroy(m_rsheild_object);
					m_rsheild_object = null;
				}

                // Both the local field and Info record the weapon, so later rebuilds re-equip it.
                weaponId = itemId;
                
                Info.weaponBL = itemId;

                DataProperty.Data d = DataProperty.DataListManager.inst.GetData("Card", weaponId);

                if (d != null)
                {
                    string weaponpath = "Character/Weapon/" + d.GetString("Weapon_Mod_Path");
                    m_lweapon_object = OBJ.CreateObject(weaponpath, null, false);
                }
                else
                {
                    m_lweapon_object = OBJ.CreateObject("Character/Weapon/weapon0", null, false);
                }


                // Swords and rods also carry a shield model from Shield_Mod_Path.
                if (CheckWeaponType(itemId) == "Sword" || CheckWeaponType(itemId) == "Rod")
                {
                    string rsheildpath = "Character/Weapon/" + d.GetString("Shield_Mod_Path");
					m_rsheild_object = OBJ.CreateObject(rsheildpath, null, false);
				}

                BindWeapon();

                if (sm != null)
                {
					if(initShader)
						sm.BindRenderer();
                }
                #region EFF
                Transform eff_dummy = null;
                Transform eff_dummy2 = null;
				// The effect point depends on pose. Stowed poses (std, run_std, dizzy, ChuanSong,
				// or any pose in town) use the B points and combat poses the plain ones. Mounted
				// actors use the Qc variants, and previews use the _Pre variants of the stowed
				// points.
				if (m_current_animID == "std" || m_current_animID == "run_std" || Info.IsDizzy ||m_current_animID == "ChuanSong01" || m_current_animID == "ChuanSong02" || Singleton<MapManager>.inst.IsTown())
				{
					if (Info.mountId == 0) {
						//使用玩家本身 武器的特效 挂点
						if (isPreviewModel)
						{
							eff_dummy = FindTransform(m_lweapon_object.transform, "Weapon_Eff_B_Pre");
							if (m_rsheild_object != null)
							{
								eff_dummy2 = FindTransform(m_rsheild_object.transform, "Weapon_Eff_B_Pre");
							}
						}
						else
						{
							eff_dummy = FindTransform(m_lweapon_object.transform, "Weapon_Eff_B");
							if (m_rsheild_object != null)
							{
								eff_dummy2 = FindTransform(m_rsheild_object.transform, "Weapon_Eff_B");
							}
						}

					} else {

						//使用坐骑 武器的特效 挂点
						if (isPreviewModel)
						{
							eff_dummy = FindTransform(m_lweapon_object.transform, "Weapon_Qc_Eff_B_Pre");
							if (m_rsheild_object != null)
							{
								eff_dummy2 = FindTransform(m_rsheild_object.transform, "Weapon_Qc_Eff_B_Pre");
							}
						}
						else
						{
							eff_dummy = FindTransform(m_lweapon_object.transform, "Weapon_Qc_Eff_B");
							if (m_rsheild_object != null)
							{
								eff_dummy2 = FindTransform(m_rsheild_object.transform, "Weapon_Qc_Eff_B");
							}
						}
					}


				}
				else
				{

					if (Info.mountId == 0) {
						eff_dummy = FindTransform(m_lweapon_object.transform, "Weapon_Eff");
						if (m_rsheild_object != null)
						{
							eff_dummy2 = FindTransform(m_rsheild_object.transform, "Weapon_Eff");
						}

					} else {

						eff_dummy = FindTransform(m_lweapon_object.transform, "Weapon_Qc_Eff");
						if (m_rsheild_object != null)
						{
							eff_dummy2 = FindTransform(m_rsheild_object.transform, "Weapon_Qc_Eff");
						}

					}
				}

                // An Eff_Path of "None", or a missing point, means no weapon effect; previews load
                // the _pre version.
                if (d != null)
                {
                    string effpath = d.GetString("Eff_Path");
					if (isPreviewModel)
					{
						effpath = effpath + "_pre";
					}
                    m_ItemEffVisible = d.GetString("EffVisible");
                    if (effpath != "None" && eff_dummy != null)
                    {
                        m_weapon_eff = OBJ.CreateObject("Effect/New_Effect/effect/" + effpath, eff_dummy, true);
                    }
                }


				// A shield effect follows Eff_Path2 on the shield's point. A preview holding a
				// sword or rod then has its effects hidden, with the shield effect kept.
				if (m_rsheild_object != null) {
					DataProperty.Data d2 = DataProperty.DataListManager.inst.GetData("Card" , weaponId);
					if (d2 != null) {
						string effpath2 = d.GetString ("Eff_Path2");
						if (isPreviewModel)
						{
							effpath2 = effpath2 + "_pre";
						}
						if (effpath2 != "None") {
							m_shield_eff = OBJ.CreateObject ("Effect/New_Effect/effect/" + effpath2, eff_dummy2, true);
							if (CheckWeaponType(weaponId) == "Sword" || CheckWeaponType(weaponId) == "Rod")
							{
								if (isPreviewModel)
								{
									SetWeaponEffVisible(false, true);
								}
							}
						}
					}
				}

                #endregion


                break;


            case 6:
                Info.headTopId = itemId;
                BindHeadTop(itemId);
                if (sm != null)
                {
					if(initShader)
						sm.BindRenderer();
                }
                break;

            case 7:
                Info.headMiddleId = itemId;
                BindHeadMiddle(itemId);

                if (sm != null)
                {
					if(initShader)
						sm.BindRenderer();
                }
                break;

            case 8:
                Info.headBottomId = itemId;
                BindHeadBottom(itemId);

                if (sm != null)
                {
					if(initShader)
						sm.BindRenderer();
                }
                break;
            case 9:
                Info.rootId = itemId;
                break;
        }
		enabled = true;
    }

	/// <summary>
	/// A preview holds the weapon in hand: bows go on the shield-side point and the rest on the
	/// weapon point. A hidden rod is shown again and its renderers rebound.
	/// </summary>
	public void PreviewBindWeapon()
	{
		string weaponType = CheckWeaponType(weaponId);
		
		if (weaponType == "Bow")
		{
			AttachToDummy(m_lweapon_object, m_dummy_rsheild_astd);
		}
		else if(weaponType == "Rod")
		{
			AttachToDummy(m_lweapon_object, m_dummy_lweapon_astd);
			{ if(!m_lweapon_object.activeSelf) {m_lweapon_object.SetActive(true); if (sm != null) 
			{sm.BindRenderer(); Invoke("SetRenderVisible", 0.2f);}} }
		}
		else
		{
			AttachToDummy(m_lweapon_object, m_dummy_lweapon_astd);
		}
		
		AttachToDummy(m_rsheild_object, m_dummy_rsheild_astd);
	}

	public void PreviewHideWeapon()
	{
		m_lweapon_object.SetActive(false);
		if(m_rsheild_object != null)
		m_rsheild_object.SetActive(false);
	}

    /// <summary>
    /// Places the weapon and shield by the current animation. dead uses the prop points. Stowed
    /// poses put them on back points by weapon type. Other poses hold them in hand.
    /// </summary>
    public void BindWeapon()
    {
        if (m_current_animID == "dead")
        {
            if (m_lweapon_object != null && m_dummy_prop_lweapon_prop != null)
            {
                AttachToDummy(m_lweapon_object, m_dummy_prop_lweapon_prop);
            }
            if (m_rsheild_object != null && m_dummy_prop_rweapon_prop != null)
            {
                AttachToDummy(m_rsheild_object, m_dummy_prop_rweapon_prop);
            }
        }
        else
        {
            // Stowed poses: std, run_std, dizzy and the two ChuanSong clips.
            if (m_current_animID == "std" || m_current_animID == "run_std" || Info.IsDizzy ||
                m_current_animID == "ChuanSong01" || m_current_animID == "ChuanSong02")
            {
                if(m_lweapon_object != null && !m_lweapon_object.activeSelf)
                {
                    m_lweapon_object.SetActive(true);
                }
                if(m_rsheild_object != null && !m_rsheild_object.activeSelf)
                {
                    m_rsheild_object.SetActive(true);
                }

                if (CheckWeaponType(weaponId) == "Dagger" || CheckWeaponType(weaponId) == "Sword")
                {
                    AttachToDummy(m_lweapon_object, m_dummy_b_lweapon_sword_std);
                }
                else if (CheckWeaponType(weaponId) == "Rod")
                {
                    // A rod is stowed and then hidden.
                    AttachToDummy(m_lweapon_object, m_dummy_b_lweapon_rod_std);
                    { if(m_lweapon_object.activeSelf) {m_lweapon_object.SetActive(false);} }
                }
                else if (CheckWeaponType(weaponId) == "ThRod")
                {
                    AttachToDummy(m_lweapon_object, m_dummy_b_lweapon_throd_std);
                }
                else if (CheckWeaponType(weaponId) == "Polearm")
                {
					//修复坐骑情况下原先代码将武器绑定在了左手 dummy ：Dummy_B_LWeapon
					if (Info.mountId != 0) {
						AttachToDummy(m_lweapon_object, m_dummy_lweapon_astd);
					} else {
						AttachToDummy(m_lweapon_object, m_dummy_b_lweapon_polearm_std);
					}
                }
                else if (CheckWeaponType(weaponId) == "Bow")
                {
                    AttachToDummy(m_lweapon_object, m_dummy_b_lweapon_bow_std);
                }
                else if (CheckWeaponType(weaponId) == "Crossbow")
                {
                    AttachToDummy(m_lweapon_object, m_dummy_b_lweapon_crossbow_std);
                }
                else
                {
                    AttachToDummy(m_lweapon_object, m_dummy_b_lweapon_sword_std);
                }

                AttachToDummy(m_rsheild_object, m_dummy_b_rweapon_shield_std);
            }
            else
            {
				if(m_lweapon_object != null && !m_lweapon_object.activeSelf)
				{
					m_lweapon_object.SetActive(true);
				}
				if(m_rsheild_object != null && !m_rsheild_object.activeSelf)
				{
					m_rsheild_object.SetActive(true);
				}
                
				// A bow is held on the shield-side point in combat.
				if (CheckWeaponType(weaponId) == "Bow")
                {
                    AttachToDummy(m_lweapon_object, m_dummy_rsheild_astd);
                }
                else
                {
                    AttachToDummy(m_lweapon_object, m_dummy_lweapon_astd);
                }
                
                AttachToDummy(m_rsheild_object, m_dummy_rsheild_astd);
            }
        }
    }

    /// <summary>
    /// Parents obj to dummy with zero local offset and rotation; does nothing when either is null.
    /// </summary>
    private void AttachToDummy(UnityEngine.GameObject obj, UnityEngine.Transform dummy)
    {
        if (obj != null && dummy != null)
        {
            obj.transform.parent = dummy;
            obj.transform.localPosition = UnityEngine.Vector3.zero;
            obj.transform.localRotation = UnityEngine.Quaternion.identity;
        }
    }
	#endregion
    #region Animation

    /// <summary>
    /// Plays a named clip and returns its length; it returns 0 when the object is inactive or no
    /// clip length is found. A request with the same name is skipped unless forced, and weapons are
    /// re-bound after every change.
    /// </summary>
    public float PlayAnim(string animID, bool isForced = false)
    {
        if (this.gameObject == null)
        {
            return 0.0f;
        }
        if (!this.gameObject.activeInHierarchy)
        {
            return 0.0f;
        }

        float timed = 0.0f;

		// During a hit reaction, idle and hit requests are dropped so the reaction is not cut off.
		if (!IsHitFinish) {
			if(animID == "astd" || animID == "std" || animID == "hit"){
				return timed;
			}
		}

		// A forced repeat restarts the Animator state from time 0. While the current clip is buff,
		// no new Animator clip starts.
		if (m_current_animID != animID || isForced)
        {
            if (!IsLegacy)
            {
                
                if (overrideController[animID] != null)
                {
                    timed = overrideController[animID].length;
                }
                
                // PC mounts mirror the rider. During attack, stun, hit or charge clips, the mount
                // switches to astd unless it is already in an attack clip.
                if (Info.isPc)
                {
                    if (m_current_animID != animID &&
                        m_current_animID != "buff")
                    {
                        
                        if (overrideController == null || overrideController[animID] == null)
                        {
                            return 0f;
                        }

                        mAnimator.CrossFade(animID, 0.03f / 1, 0, 0f);

						if(mountAnimator != null)
						{
							if(animID == "new_atk1" || animID == "new_atk2" || animID == "new_atk3" || animID == "xuanyun" || animID == "hit" ||  animID == "chongfeng" )
							{
                                if (m_current_animID != "new_atk1" && m_current_animID != "new_atk2" && m_current_animID != "new_atk3")
								{
									mountAnimator.CrossFade("astd", 0.03f / 1, 0, 0f);
								}
							}
							else
							{
								mountAnimator.CrossFade(animID, 0.03f / 1, 0, 0f);
							}
						}
                    }
                    else if (m_current_animID != "buff")
                    {
                        // Forced repeat: the state playing on layer 0 restarts from time 0.
                        AnimatorStateInfo stateInfo = mAnimator.GetCurrentAnimatorStateInfo(0);
                        int stateHash = stateInfo.nameHash;
                        mAnimator.Play(stateHash, 0, 0f);
						if(mountAnimator != null)
						{
							if(animID == "new_atk1" || animID == "new_atk2" || animID == "new_atk3" || animID == "xuanyun" || animID == "hit" || animID == "chongfeng")
							{
							    if (m_current_animID != "new_atk1" && m_current_animID != "new_atk2" && m_current_animID != "new_atk3")
								{
									mountAnimator.CrossFade("astd", 0.03f / 1, 0, 0f);
								}
							}
							else
							{
								mountAnimator.CrossFade(animID, 0.03f / 1, 0, 0f);
							}
						}
                    }
                }
                else
                {

                    if (m_current_animID != animID &&
                        m_current_animID != "buff")
                    {
						mAnimator.CrossFade(animID, 0.03f / 1, 0, 0f);
                    }
                    else if (m_current_animID != "buff")
                    {
						int stateHash = mAnimator.GetCurrentAnimatorStateInfo(0).nameHash;
                        mAnimator.Play(stateHash, 0, 0f);
                    }
                }
            }
            else
            {
                // The legacy path cross-fades over 0.1 s and returns the clip's length.
                if (mAnimation != null)
                {
                    gameObject.animation.Play();
                    mAnimation.CrossFade(animID, 0.1f);
                    
                    timed = mAnimation[animID].length;
                }
            }
            
            m_current_animID = animID;

            // 修改成附着武器代码
            BindWeapon();
        }
        return timed;
    }

	private bool AvoidPlayAnim(string animID)
	{
		if(animID == "buff" || animID == "Buff")
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Plays the AnimationName clip of the Skill row for skillid and returns its length. Clips
	/// named buff are never played. PCs use the templayer layer, hide their weapons for caiji, and
	/// keep the mount in astd. Monsters always cross-fade, and other non-PCs restart their layer-1
	/// state on a repeat.
	/// </summary>
	public float PlaySkillAnim(int skillid, bool isForced = false)
	{
		if (!this.gameObject.activeInHierarchy)
		{
			return 0.0f;
		}
		float timed = 0.0f;

		if (!PLAYER.IsEmptySkillID(skill_id))
        {
            DataProperty.Data d = DataProperty.DataListManager.inst.GetData("Skill", skillid);
            string s = d.GetString("AnimationName");

			string animID = s; 

			//IsLock,Can not control character to play the animation
			if(AvoidPlayAnim(animID))
			{
				return timed;
			}

			if (m_current_animID != animID || isForced)
            {
                if (!IsLegacy)
                {
                    if (overrideController[animID] != null)
                    {
                        timed = overrideController[animID].length;
                    }
                    if (Info.isPc)
                    {

						if(m_current_animID != animID)
						{
                            if (animID == "caiji")
                            {
                                if (m_lweapon_object != null && m_lweapon_object.activeSelf)
                                {
                                    m_lweapon_object.SetActive(false);
                                }
                                if (m_rsheild_object != null && m_rsheild_object.activeSelf)
                                {
                                    m_rsheild_object.SetActive(false);
                                }
                            }
							//to solve if caster idle at server, client desire to trans caster post

							mAnimator.CrossFade(animID, 0.03f / 1, templayer, 0f);

							if(mountAnimator != null)
							{
								mountAnimator.CrossFade("astd", 0.03f / 1, 0, 0f);
							}
						}
						else
						{
							int stateHash = mAnimator.GetCurrentAnimatorStateInfo(templayer).nameHash;
							mAnimator.Play(stateHash, templayer, 0f);

							if(mountAnimator != null)
							{
								mountAnimator.CrossFade("astd", 0.03f / 1, 0, 0f);
							}
						}
                    }
                    else
                    {
                        if (Info.IsMonster)
                        {
							mAnimator.CrossFade(animID, 0.03f / 1, 0, 0f);
                        }
                        else if (m_current_animID != animID)
						{
							mAnimator.CrossFade(animID, 0.03f / 1, 0, 0f);
						}
						else
						{
							int stateHash = mAnimator.GetCurrentAnimatorStateInfo(1).nameHash;
							mAnimator.Play(stateHash, 1, 0f);
						}
                    }
                }
                else
                {
					//!!! Animation not fit with animator
                    if (mAnimation != null)
                    {
                        gameObject.animation.Play();
						mAnimation.CrossFade(animID, 0.03f / 1f);
                        timed = mAnimation[animID].length;
                    }
                }

                m_current_animID = animID;
            }
        }
        return timed;
    }
    /// <summary>
    /// Set to 3 by OnBeginRevive and cleared each frame while the actor is alive and visible.
    /// </summary>
    private float m_lefttime_revive = 0.0f;

    public void PlayWrapAnim(string name, float delay = 0.2f)
    {
        StartCoroutine(PlayR(name, delay));
    }

    /// <summary>
    /// After 0.1 s, PCs return to std in town or astd elsewhere, and other actors play revive.
    /// Nothing starts while the object is inactive, because Unity cannot start a coroutine on an
    /// inactive object.
    /// </summary>
    public void PlayRevive()
    {
		if (gameObject.activeSelf) {

			if (Info.isPc) {
				if (Singleton<MapManager>.inst.IsTown ()) {
					StartCoroutine (PlayR ("std", 0.1f));
				} else {
					StartCoroutine (PlayR ("astd", 0.1f));
				}
			
			} else {
            	StartCoroutine(PlayR("revive", 0.1f));
			}
		}

    }

    /// <summary>
    /// Waits delayTime, then plays the clip without forcing it.
    /// </summary>
    private IEnumerator PlayR(string animStateName, float delayTime = 0.1f)
    {
        yield return new WaitForSeconds(delayTime);
        PlayAnim(animStateName, false);
    }
    
    /// <summary>
    /// Waits the length of the current clip (std when none was played yet), then cross-fades to the
    /// new state and records it.
    /// </summary>
    private IEnumerator DoAnim(string animStateName)
    {        
        float lastTime = Time.time;
       


        string aid = "std";
        if (m_current_animID != "NONE")
        {
            aid = m_current_animID;
        }

		float curAnimLen = 0 ;
		curAnimLen = overrideController[aid].length;


        while (Time.time - lastTime <= curAnimLen)
        {
            yield return null;
        }
        mAnimator.CrossFade(animStateName, 0.01f);
        m_current_animID = animStateName;
        

    }

	/// <summary>
	/// Plays astd after the next physics step.
	/// </summary>
	public void Astd()
	{
		if (gameObject.activeSelf) {
			StartCoroutine (pAstd ());
		}
	}

	/// <summary>
	/// Starts the 0.3 s SendTarget window described on the field.
	/// </summary>
	public void SendAgain(){
		if (gameObject.activeSelf) {
			StartCoroutine (Again ());
		}
	}
	private IEnumerator Again()
	{
		SendTarget = true;
		yield return new WaitForSeconds (0.3f);
		SendTarget = false;
	}

	private IEnumerator pAstd()
    {        
        yield return new WaitForFixedUpdate();
        PlayAnim("astd", false);
    }

	/// <summary>
	/// Overrides the attack interval in milliseconds used by GetAttackTime.
	/// </summary>
	public void SetAttackSpeed(int attack_speed)
	{
		m_attack_speed = attack_speed;
	}

	/// <summary>
	/// Attack interval in seconds, m_attack_speed × 0.001, so 1500 gives 1.5. When m_attack_speed
	/// is 0, the BasicASPD of the row for this actor kind is written into nature attackSpeed.
	/// </summary>
	public float GetAttackTime()
	{
		if (m_attack_speed == 0) {
			if(Info.IsMonster)
			{
				Info.nature[NatureType.attackSpeed] = monsterData.GetInt("BasicASPD");
			}
			else if(Info.isPet)
			{
				Info.nature[NatureType.attackSpeed] = petData.GetInt("BasicASPD");
			}
			else if(Info.isPc)
			{
				Info.nature[NatureType.attackSpeed] = jobData.GetInt("BasicASPD");
			}
			else if(Info.isDerive)
			{
				Info.nature[NatureType.attackSpeed] = deriveData.GetInt("BasicASPD");
			}
			else if (Info.IsTrigger)
			{
				Info.nature[NatureType.attackSpeed] = npcData.GetInt("BasicASPD");
			}
		}
		
		
		
		return m_attack_speed * 0.001f;
	}

    /// <summary>
    /// Queues a hit to apply after hit_delay seconds. For normal (1) and critical (2) kinds, the
    /// hit effect comes from the attacker's Action row, or from the Action row of its costume's job
    /// when it wears one. Heals (3) and blocks or dodges (4) use hit_effect. A non-empty hit_effect
    /// overrides in every case.
    /// </summary>
    public void OnHit(float hit_delay, Actor attacker, KeyValuePair<int, int> damage, int left_hp, bool is_dead, string hit_effect = "", bool hit_by_buff = false)
    {
        HitInfo hitInfo = new HitInfo();
        hitInfo.left_time = hit_delay;

        if (attacker == null)
        {
            hitInfo.attacker_id = 0;
        }
        else
        {
			hitInfo.attacker_id = attacker.Info.id;
        }
		
		hitInfo.left_hp = left_hp;
		hitInfo.is_dead = is_dead;
        hitInfo.hit_by_buff = hit_by_buff;

        if (attacker != null)
        {
            if (attacker.Info.rootId != 0)
            {
                actionData = DataListManager.inst.GetData("Action", attacker.Info.GetJob(attacker.Info.jobID));
            }

            if (damage.Value == 1)
            {
                if (attacker.Info.rootId != 0)
                {
                    hitInfo.hit_effect = actionData.GetString("hitEffect");   
                }
                else
                {
                    hitInfo.hit_effect = attacker.data.GetString("hitEffect");
                }
            }
            else if (damage.Value == 2)
            {
                if (attacker.Info.rootId != 0)
                {
                    hitInfo.hit_effect = actionData.GetString("CriticalhitEffect");
                }
                else
                {
                    hitInfo.hit_effect = attacker.data.GetString("CriticalhitEffect");
                }
            }
            else if (damage.Value == 3)
            {
                hitInfo.hit_effect = hit_effect;
            }
            else if (damage.Value == 4)
            {
                hitInfo.hit_effect = hit_effect;
            }
        }
        else
        {
            if (damage.Value == 3)
            {
                hitInfo.hit_effect = hit_effect;
            }
            else if (damage.Value == 4)
            {
                hitInfo.hit_effect = hit_effect;
            }
        }

        if (hit_effect != string.Empty)
        {
			hitInfo.hit_effect = hit_effect;
        }
        
        hitInfo.damage = damage;
        
        m_hit_list.Add(hitInfo);
    }

    /// <summary>
    /// Applies at most one due hit per frame. The first entry whose timer reached 0 is applied and
    /// removed, and the loop breaks right away, since removing from a List during foreach would
    /// invalidate the enumerator. Entries after it are not decremented that frame.
    /// </summary>
    private void ProcessHit(float deltaTime)
    {
        foreach (HitInfo hitInfo in m_hit_list)
        {
            hitInfo.left_time -= deltaTime;
            if (hitInfo.left_time <= 0)
            {
                OnHit(hitInfo);
				m_hit_list.Remove(hitInfo);
				break;
            }
        }
    }

    /// <summary>
    /// Applies a queued hit to hp, dungeon and family-dungeon tracking, facing, damage display,
    /// death or hit reaction, and the HP UI.
    /// </summary>
    private void OnHit(HitInfo hitInfo)
    {

		// Heals set hp to left_hp directly.
		if (hitInfo.damage.Value == 3)
		{
			Info.nature[NatureType.CAL_HP] = hitInfo.left_hp;
		    Info.hp = hitInfo.left_hp;
		}
		else
		{
			// Other kinds only lower hp: with hp 100, a left_hp of 80 gives 80 and a left_hp of
			// 120 keeps 100.
			Info.nature[NatureType.CAL_HP] = (hitInfo.left_hp >= Info.hp) ? Info.hp : hitInfo.left_hp;
			Info.hp =  (hitInfo.left_hp >= Info.hp) ? Info.hp : hitInfo.left_hp;
		}
		
		// A death forces hp to 0 whatever left_hp said.
		if (hitInfo.is_dead)
		{
			Info.hp = 0;
			Info.nature[NatureType.CAL_HP] = 0;
		}

        UpdateDungeonCondition(Info.hp, Info.nature[NatureType.PRO_MAX_HP]);

        Actor attacker = null;
        if (hitInfo.attacker_id != 0)
        {
            attacker = Singleton<CharacterManager>.inst.GetActor(hitInfo.attacker_id);
            UpdateFamilyDungeon(hitInfo.attacker_id, hitInfo.damage.Key);
        }

        // A monster turns to face a living attacker.
        if (attacker != null && (attacker.State != CharacterState.DEAD) && Info.IsMonster)
        {
            SetForward(Pos, attacker.Pos);
        }

        // Damage numbers play either way; without an attacker the boss-damage display is used.
        // OnDead runs once thanks to AlreadyOnDead.
        if (hitInfo.is_dead)
        {
            if (attacker != null)
            {
                EFF.Damage(attacker, this, hitInfo.damage, hitInfo.hit_effect, hitInfo.hit_by_buff);
            }
            else
            {
                EFF.BossDamage(this, hitInfo.damage, hitInfo.hit_effect, hitInfo.hit_by_buff);
            }

            if (!AlreadyOnDead)
            {
                Killer = attacker;
                OnDead();
            }
        }
        else
        {
            if (attacker != null)
            {
                EFF.Damage(attacker, this, hitInfo.damage, hitInfo.hit_effect, hitInfo.hit_by_buff);
            }
            else
            {
                EFF.BossDamage(this, hitInfo.damage, hitInfo.hit_effect, hitInfo.hit_by_buff);
            }

			// A hit reaction plays only for positive non-heal damage on actors that can be hit.
			if (hitInfo.damage.Key > 0 && hitInfo.damage.Value != 3 && Info.isCanHit)
			{
				OnDamageHit();
			}
        }

        // The PVP panel takes HP updates while visible; otherwise the player HUD, or the target
        // HUD when it shows this actor, is refreshed.
        Panel_PVP panel = UI.GetPanelExist<Panel_PVP>();
        if (panel != null && panel.IsVisible())
        {
            if (IsMyActor)
            {
                UI.GetPanel<Panel_PVP>().UpdateLife(false);
            }
            else
            {
                UI.GetPanel<Panel_PVP>().UpdateLife(true);
            }
        }
        else
        {
            if (IsMyActor)
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_PlayerHud();
            }
            else if (IsMyTarget)
            {
                if(UI.GetPanel<Panel_PlayerInfoSimple>().IsVisible_TargetHud())
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_TargetHud();
                }
            }
        }
    }

    /// <summary>
    /// In dungeon mode, updates victory conditions from this actor's hp. Dungeon types 3 and 13 are
    /// skipped, and a WonderLand run counts as type 4.
    /// </summary>
    public void UpdateDungeonCondition(float curHP, float maxHP)
    {
        if (PLAYER.IsInDungeonMode())
        {
            int dungeonType = -1;
            if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.WonderLand)
            {
                dungeonType = 4;
            }
            else if (PLAYER.CurDungeonInfo != null)
            {
                dungeonType = PLAYER.CurDungeonInfo.DungeonType;
            }
            if (dungeonType == 3 || dungeonType == 13)
            {
                return;
            }

            foreach (KeyValuePair<PLAYER.VictoryCondition, PLAYER.ConditionRes> pair in PLAYER.CurVictoryCondtion)
            {
                PLAYER.VictoryCondition VC = pair.Key;

                // A kill condition counts each monster instance once, tracked by instance id in
                // KilledMonsterInDungeon.
                if (VC.Type == PLAYER.VictoryConditionType.Killl && Info.IsMonster && monsterData.Name == VC.Name)
                {
                    if (!PLAYER.KilledMonsterInDungeon.Contains(GetInstanceID()))
                    {
                        if (curHP <= 0)
                        {
                            VC.CurParam++;
                            PLAYER.KilledMonsterInDungeon.Add(GetInstanceID());
                        }
                    }
                }
                else if (VC.Type == PLAYER.VictoryConditionType.Damage && Info.IsMonster && monsterData.Name == VC.Name)
                {
                    // Damage and survival conditions store hp as a percentage: 250 of 1000 stores
                    // 25.
                    float percent = (float)curHP / (float)maxHP;
                    VC.CurParam = percent * 100;
                }
                else if (VC.Type == PLAYER.VictoryConditionType.Survival)
                {
                    // A survival name of "0" tracks the local actor; other names track the trigger
                    // with that NPC name.
                    if (VC.Name == "0" && IsMyActor || Info.IsTrigger && npcData.Name == VC.Name)
                    {
                        float percent = (float)curHP / (float)maxHP;
                        VC.CurParam = percent * 100;
                    }
                }
            }

            UpdateLimitAreaInfo(curHP);
        }
    }

    /// <summary>
    /// In dungeon type 21, damage that PCs deal to a boss accumulates per uid in BattleMem, with
    /// negative damage counted as 0. The local player's total is copied to the current info, and
    /// the battle info is refreshed.
    /// </summary>
    private void UpdateFamilyDungeon(int attackerId, int damage)
    {
        int dungeonType = -1;
        if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.WonderLand)
        {
            dungeonType = 4;
        }
        else if (PLAYER.CurDungeonInfo != null)
        {
            dungeonType = PLAYER.CurDungeonInfo.DungeonType;
        }

        if (dungeonType == 21)
        {
            FamilyDungeonManager mgr = FamilyDungeonManager.Inst;
            if (Info.isBoss)
            {
                Share.Actor_Info atk_info = Singleton<CharacterManager>.inst.GetActorInfo(attackerId);
                if (atk_info != null && atk_info.isPc)
                {
                    damage = damage <= 0 ? 0 : damage;
                    if (mgr.BattleMem.ContainsKey(atk_info.uid))
                    {
                        mgr.BattleMem[atk_info.uid].Damage += (ulong)damage;
                    }
                    else
                    {
                        mgr.BattleMem.Add(atk_info.uid, new FamilyDungeonManager.DamageInfo());
                        mgr.BattleMem[atk_info.uid].Damage = (ulong)damage;
                        mgr.BattleMem[atk_info.uid].Name = atk_info.name;
                    }

                    if (atk_info.uid == PLAYER.CurrentActorInfo.uid)
                    {
                        mgr.Infos[mgr.CurId].MSingleDamage = mgr.BattleMem[atk_info.uid].Damage;
                    }
                    //刷新BOSS下血的信息
                    mgr.UpdateBattleInfo(mgr.CurId);
                }
            }
        }
    }

    /// <summary>
    /// On death, updates the monster count of every limit area.
    /// </summary>
    private void UpdateLimitAreaInfo(float hp)
    {
        if (hp <= 0)
        {
            foreach (MapManager.LimitArea limit in Singleton<MapManager>.inst.LimitList)
            {
                PLAYER.UpdateLimitAreaMonsterCnt(this, limit);
            }
        }
    }

    /// <summary>
    /// Plays the hit clip only from IDLE when no reaction is already running.
    /// </summary>
    private void OnDamageHit()
    {
        if (State == CharacterState.IDLE && IsHitFinish)
        {
            PlayAnim("hit", true);
            IsHitFinish = false;
        }
    }

    /// <summary>
    /// Marks the actor dead, forces DEAD and interrupts effects coming from this actor.
    /// </summary>
    public void OnDead()
    {
		AlreadyOnDead = true;
        ChangeState(CharacterState.DEAD, true);
        EFF.InterruptEffectFromActor(this, 1);

		// For the local character, this closes the flag-grab and family score panels. When revive
		// is allowed, it clears buffs and controls and shows the death panel.
		if (Info.isPc) {
			if (Info.id == PLAYER.current_character_Id) {
				
				if (UI.IsPanelVisible<Panel_FlagGrab>()) {
					UI.GetPanel<Panel_FlagGrab>().SetVisible(false, false);
					m_is_playingskill = 0;
					IsCollectFlag = false;
				}

                if (FamilyBattleManager.inst.isInFamilyWar && UI.IsPanelVisible<Panel_FamilyBattleScoreLoading>())
                {
                    m_is_playingskill = 0;
                    FamilyBattleManager.inst.isScoreLoading = false;
                    UI.SetVisiblePanel<Panel_FamilyBattleScoreLoading>(false, false);
                }
                
                if (PLAYER.CanRevive)
                {
                    Info.BuffClear();
                    PLAYER.CurrentActorInfo.SetControlInfo(Actor_Info.ControlType.NOTMOVE, 0f, false);
                    PLAYER.CurrentActorInfo.SetControlInfo(Actor_Info.ControlType.NOTATTACK, 0f, false);
                    PLAYER.CurrentActorInfo.SetControlInfo(Actor_Info.ControlType.NOTSKILL, 0f, false);
                    UI.SetVisiblePanel<Panel_Dead>(true, true);
                }

                if (PLAYER.IsInDungeonMode())
                {
                    // In dungeons other than the arena and the listed types, a death without
                    // revive shows the fail panel, while type 19 ends the dungeon and stops auto
                    // hunting.
                    if (!(PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Arena ||
                        (PLAYER.CurDungeonInfo != null && (PLAYER.CurDungeonInfo.DungeonType == 13 ||
                                                           PLAYER.CurDungeonInfo.DungeonType == 12 ||
                                                           PLAYER.CurDungeonInfo.DungeonType == 14 ||
                                                           PLAYER.CurDungeonInfo.DungeonType == 9 ||
                                                           PLAYER.CurDungeonInfo.DungeonType == 10 ||
                                                           PLAYER.CurDungeonInfo.DungeonType == 11 ||
                                                           PLAYER.CurDungeonInfo.DungeonType == 15)))) //不是竞技场,不是两场防守
                    {
                        if (!PLAYER.CanRevive)
                        {
                            int dungeonType = -1;
                            if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.WonderLand)
                            {
                                dungeonType = 4;
                            }
                            else if (PLAYER.CurDungeonInfo != null)
                            {
                                dungeonType = PLAYER.CurDungeonInfo.DungeonType;
                            }
                            if (dungeonType != 19)
                            {
                                Panel_DungeonFail panel = UI.GetPanel<Panel_DungeonFail>();
                                panel.Init(false);
                                panel.SetVisible(true, false);
                            }
                            else
                            {
                                PLAYER.SendDungeonEnd();
                                PLAYER.SetDungeonEnd();
                                PLAYER.DisableAutoHuntMode();
                                if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
                                {
                                    PLAYER.ResetAuto(false);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Another PC whose id equals Panel_Arena.myId sets the arena death flag.
                if (Info.id == Panel_Arena.myId)
                {
                    Panel_Arena.deadInJJC = true;
                }
            }
        }

        // The local player's pet reports its death to the server during a server battle, records
        // the death time in the pet list, and updates the HUD.
        if (Info.isPet && Info.owner_instance_id == PLAYER.CurrentActorInfo.id)
        {
            if (ServerBattle.ServerEntry.inst.IsStart)
            {
                NET.GAME_REQ.Requeset_PetDead(Info.pet_uid);
                for (int i = 0; i < PLAYER.m_pet_list.Count; i++)
                {
                    if (PLAYER.m_pet_list[i].Uid == Info.pet_uid)
                    {
                        PLAYER.m_pet_list[i].DeadTime = Singleton<RefreshTimer>.inst.GetSyncTime().ToString();
                    }
                }

            }

            if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().SetPetDie(true);
            }
        }
    }

    /// <summary>
    /// 点击回城，转状态
    /// </summary>
    public void ChangeToIdle()
    {
		// Clears the target, tells the server, then forces IDLE locally.
		SetTarget (null);
		NET.GAME_REQ.Request_ChangeState(Message.Server.Game.Protocol.CZ.PKS_CZ_CHANGE_STATE.CharacterState.IDLE);
        ChangeState(CharacterState.IDLE, true);
    }

    /// <summary>
    /// Clears the target, forces IDLE, moves both position records to pos, resets the dead flag,
    /// rebinds the position from Info.cPos, restores full hp and re-enables the collider through
    /// OnRevive.
    /// </summary>
    public void Revive(Vec2 pos)
    {
		SetTarget (null);
        ChangeState(CharacterState.IDLE, true);
        Info.cPos = pos;
        Info.dPos = pos;

        Pos.x = Info.cPos.x;
        Pos.y = Info.cPos.y;

        AlreadyOnDead = false;
        
        BindPosition(true);
        Info.hp = Info.nature[NatureType.PRO_MAX_HP];
        Info.nature[NatureType.CAL_HP] = Info.hp;
        OnRevive();
    }

    public List<Share.Actor_Info> TargetList { get { return targetList; } }

    public Share.Actor_Info TargetInfo { get { return m_target_info; } }

	/// <summary>
	/// Looked up from CharacterManager on every access; null when there is no target or the id is
	/// gone.
	/// </summary>
	public Actor TargetActor 
	{ 
		get 
        {
            Actor ret = null;
            if (m_target_info != null)
            {
                ret = Singleton<CharacterManager>.inst.GetActor(m_target_info.id);
            }
            
            return ret;
        } 
    }

    /// <summary>
    /// For the local actor, the target HUD refreshes on every call, and the buff panel only when
    /// the target changed by reference.
    /// </summary>
    public void SetTarget(Share.Actor_Info actorInfo)
    {
        Share.Actor_Info lastTargetInfo = m_target_info;
        m_target_info = actorInfo;

        if (IsMyActor)
        {
            UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_TargetHud();
            if (lastTargetInfo != m_target_info)
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_Buff();
            }
        }
    }

    /// <summary>
    /// Sets the target without any UI refresh.
    /// </summary>
    public void SetTargetInfo(Share.Actor_Info actorInfo)
    {
        m_target_info = actorInfo;
    }

    /// <summary>
    /// Appends each damaged target's info to targetList.
    /// </summary>
    public void SetTargetList(string skillID, List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> damageList)
    {
        foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE p in damageList)
        {
            Share.Actor_Info info = Singleton<CharacterManager>.inst.GetActorInfo(p.target_id);
            targetList.Add(info);
        }

        // For skill id "2215", the list also gets a second copy of all its entries appended in a
        // random order.
        if (skillID == "2215")
        {
            List<Share.Actor_Info> list = new List<Actor_Info>();
            list.AddRange(targetList);

            System.Random r = new System.Random(System.DateTime.Now.Millisecond);
            while (list.Count > 0)
            {
                int index = r.Next(0, list.Count - 1);
                Actor_Info info = list[index];
                list.Remove(info);
                targetList.Add(info);
            }
        }
        
    }

    public void ResetTargetList()
    {
        targetList.Clear();
    }

    /// <summary>
    /// When the target HUD is shown but the target actor no longer exists, the target is cleared.
    /// </summary>
    public void ProcessCheckTarget()
    {
        if (IsMyActor && UI.GetPanel<Panel_PlayerInfoSimple>().IsVisible_TargetHud() && TargetActor == null)
        {
            //质量异常，触发时重新计算HUD
            SetTarget(null);
        }
    }

    /// <summary>
    /// Msg:CHARCTER_SKILL
    /// </summary>
    public int Skill_Id
    {
        // Reads 0 while no skill message is stored.
        get
        {
            if (m_skill == null)
            {
                return 0;
            }
            
            return m_skill.skill_id;
        }
        // Needs SetSkill to have stored a message first; it writes both the message and the
        // skill_id field.
        set
        {
            m_skill.skill_id = skill_id = value;

        }
    }

    /// <summary>
    /// Stores the skill message that PlaySkill and Skill_Id read.
    /// </summary>
    public void SetSkill(Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_SKILL msg)
    {
        m_skill = msg;
    }

    #region skill effect
    /// <summary>
    /// 释放技能方法
    /// </summary>
    public void PlaySkill(int skillID = -1)
    {

        // Starts a skill's visuals from skillID, or from the stored message when skillID is -1. It
        // records casting, lasting and power times, starts camera shake, and plays up to three
        // effects keyed skill ID × 10 + 1 (caster), + 3 (second caster) and + 2 (missile). Skill
        // 1001 uses 10011, 10013 and 10012, in that order.
        if (m_skill != null || skillID != -1)
        {
           
            Data skillInfo;
            if (skillID == -1)
            {
                 skillInfo= DataListManager.inst.GetData("Skill", m_skill.skill_id);
            }
            else
            {
                 skillInfo= DataListManager.inst.GetData("Skill", skillID);
            }


			int splitCount = skillInfo.GetInt("Split_Count");
			float split_tick = skillInfo.GetFloat("Split_Tick");
			
            casting_time = skillInfo.GetFloat("CastingTime");
            lasting_time = skillInfo.GetFloat("LastingTime");
            power_time = skillInfo.GetFloat("PowerTime");
            float effectDelay = 0;
            float effectDelay2 = 0;
			string effect_caster = skillInfo.GetString("Effect_Caster");
			string effect_missle = skillInfo.GetString("Effect_Missile");
			string effect_caster2 = skillInfo.GetString ("Effect_Caster2");

            var tmpQ = transform.rotation;

			string skillEffID = string.Empty;
			string skillEffID2 = string.Empty;
			string skillEffID3 = string.Empty;
			string skillEffDelay = string.Empty;

			CheckCameraShake(skillInfo);

			Data beginEffect;
			Data missleEffect;
			Data endEffect;

			if(effect_caster != "None")
			{
				beginEffect = DataListManager.inst.GetData("Effect",(skillInfo.ID*10+1).ToString());
				skillEffID = (skillInfo.ID*10+1).ToString() ;
			}
			
		
			if(effect_missle != "None")
			{
				endEffect = DataListManager.inst.GetData("Effect",(skillInfo.ID*10+2).ToString());
				skillEffID2 = (skillInfo.ID * 10 + 2).ToString();
			}

			if(effect_caster2 != "None")
			{
				missleEffect = DataListManager.inst.GetData("Effect",(skillInfo.ID*10+3).ToString());
				skillEffID3 = (skillInfo.ID*10+3).ToString() ;
			}

			// Marks the skill start time.
			startSkillTime = Time.time;
			
			if(effect_caster != "None")
			{
				// Caster特效
				if(skillInfo.GetInt("Effect_Type") == 1)
				{
					// 全屏特效
					Vector3 center;
					
					// Full-screen effects (Effect_Type 1) play for casting_time at the input
					// point, or 1 unit above the actor when the skill starts from the caster.
					if(skillInfo.GetString("Start") == "Target" || skillInfo.GetString("Start") == "Position")
					{
						center = PLAYER.input_point;
						 
					}else
					{
						center = this.View_Pos;
						center.y += 1;
					}
					EFF.PlayEffect(effect_caster,center, tmpQ, casting_time );
				}
				else
				{
					Actor casterActor = null;
					casterActor = Singleton<CharacterManager>.inst.GetActor(Info.id);
					Data fxInfo = DataListManager.inst.GetData("Effect", skillEffID);
					effectDelay = 0;
					if (fxInfo == null)
					{
						// A missing effect row returns here, which also skips the effects after
						// this one.
						return;
					}
					effectDelay = fxInfo.GetFloat("Delay");
					
					int effect_type_caster = skillInfo.GetInt("Effect_Type1");
					StartCoroutine(DoSkillEffect(effectDelay, casterActor, skillEffID, skillInfo, effect_type_caster));
				}
				
			}

			
			if (effect_caster2 != "None")
			{
				// Caster特效
				if (skillInfo.GetInt("Effect_Type") == 1)
				{
					// 全屏特效
					Vector3 center_caster;
					
					if (skillInfo.GetString("Start") == "Target" || skillInfo.GetString("Start") == "Position")
					{
						center_caster = PLAYER.input_point;
						
					}
					else
					{
						center_caster = this.View_Pos;
						center_caster.y += 1;
					}
					EFF.PlayEffect(effect_caster2, center_caster, tmpQ, casting_time);
				}
				else
				{
					Actor casterActor = null;
					casterActor = Singleton<CharacterManager>.inst.GetActor(Info.id);
					Data fxInfo = DataListManager.inst.GetData("Effect", skillEffID3);
					effectDelay2 = 0;
					if (fxInfo == null)
					{
						return;
					}
					effectDelay2 = fxInfo.GetFloat("Delay");
					
					int effect_type_caster2 = skillInfo.GetInt("Effect_Type3");
					StartCoroutine(DoSkillEffect(effectDelay2, casterActor, skillEffID3, skillInfo, effect_type_caster2));
				}
				
			}

			if (effect_missle != "None")
			{
				// Caster特效
				if (skillInfo.GetInt("Effect_Type") == 1)
				{
					// 全屏特效
					Vector3 center_missle;
					
					if (skillInfo.GetString("Start") == "Target" || skillInfo.GetString("Start") == "Position")
					{
						center_missle = PLAYER.input_point;
						
					}
					else
					{
						center_missle = this.View_Pos;
						center_missle.y += 1;
					}
					EFF.PlayEffect(effect_missle, center_missle, tmpQ, casting_time);
				}
				else
				{
					Actor casterActor = null;
					casterActor = Singleton<CharacterManager>.inst.GetActor(Info.id);
					Data fxInfo = DataListManager.inst.GetData("Effect", skillEffID2);
					effectDelay2 = 0;
					if (fxInfo == null)
					{
						return;
					}
					effectDelay2 = fxInfo.GetFloat("Delay");
					
					int effect_type_ta = skillInfo.GetInt("Effect_Type2");
					StartCoroutine(DoSkillEffect(effectDelay2, casterActor, skillEffID2, skillInfo, effect_type_ta));
				}
				
			}
        }
    }

    /// <summary>
    /// Queues the hits of a damage list with the given effect and delay.
    /// </summary>
    public void ProcessDamageList(List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> damage, string effect, float delay)
    {
        OnDamageTargets(damage, effect, delay);
    }

    /// <summary>
    /// Appends to the saved list; DoTargetDamage consumes it and clears it.
    /// </summary>
    public void SaveDamageList(List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> damageList)
    {
        damageList.ForEach(p => { this.damageList.Add(p); });
    }

    /// <summary>
    /// Groups buff damage by target id, keeping arrival order per target.
    /// </summary>
    public void SaveBuffDamageList(List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> damageList)
    {
        foreach (var damage in damageList)
        {
            if (buffDamageDic.ContainsKey(damage.target_id))
            {
                buffDamageDic[damage.target_id].Enqueue(damage);
            }
            else
            {
                Queue<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> queue = new Queue<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE>();
                queue.Enqueue(damage);
                buffDamageDic.Add(damage.target_id, queue);
            }
        }
    }
	public void ClearDamageList()
	{
		damageList.Clear ();
	}
    public void ClearBuffDamageList(int key)
    {
        buffDamageDic.Remove(key);
    }

    /// <summary>
    /// After delayTime, plays fxName by effect type 2 to 7; other types do nothing.
    /// </summary>
    private IEnumerator DoSkillEffect(float delayTime, Actor actor, string fxName, DataProperty.Data skillInfo, int skilltype)
    {
        yield return new WaitForSeconds(delayTime);

        switch (skilltype)
        {
            case 2:

                mSkillEffect = EFF.Effect2(actor, fxName, 0f, false, false);
                break;
            case 3:
                EFF.Effect3(actor, fxName, 0f);
                break;
            case 4:
                EFF.Effect4(actor, fxName, 0f);
                break;
            case 5:
                EFF.Effect5(actor, fxName, 0f);
                break;
            case 6:
                // Type 6 plays the effect on the last temporary derive owned by actor, then drops
                // that derive from the temporary list.
                int deriveID = -1;
                List<Message.Server.Game.Protocol.ZC.PKS_ZC_DERIVE_INFO>.Enumerator derivelist = Singleton<CharacterManager>.inst.tempderive.GetEnumerator();
                
                while (derivelist.MoveNext())
                {
                    Message.Server.Game.Protocol.ZC.PKS_ZC_DERIVE_INFO derive = derivelist.Current;
                    if (derive != null)
                    {
                        if (derive.owner_instance_id == actor.Info.id)
                        {
                            deriveID = derive.instance_id;
                        }
                    }
                }

                Actor _actor1 = Singleton<CharacterManager>.inst.GetActor(deriveID);
                EFF.Effect4(_actor1, fxName, 0f);

                Singleton<CharacterManager>.inst.RemoveFromTempDerive(deriveID);
                break;

			// Type 7 repeats the effect Split_Count times, Split_Tick apart.
			case 7:
				int splitCount = skillInfo.GetInt("Split_Count");
				float splitTick = skillInfo.GetFloat("Split_Tick");

				StartCoroutine(DoEffect4(actor, fxName, splitCount, delayTime, splitTick));
				break;
        }
    }
	
	/// <summary>
	/// Plays once at once, then once more each time more than splitTick has passed, splitCount
	/// plays in all. A count of 3 with a tick of 0.5 plays at about 0, 0.5 and 1.0 s. The check
	/// runs once per frame, so intervals round up to frame times.
	/// </summary>
	private IEnumerator DoEffect4(Actor actor, string fxName, int splitCount, float delayTime, float splitTick)
	{
		float lastTime = Time.time;
		EFF.Effect4(actor, fxName, 0f);
		
		while ((splitCount - 1) > 0)
		{
			if ((Time.time - lastTime) > splitTick)
			{
				EFF.Effect4(actor, fxName, 0f);
				lastTime = Time.time;
				--splitCount;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	
	/// <summary>
	/// During an honor battle that involves the local actor, a kill by the local actor adds to its
	/// own kills and its camp's kills. A death of the local actor adds to its own deaths and to the
	/// other camp's kills.
	/// </summary>
	private void CheckInHonorBattle(Actor attacker, Actor target, bool isDead)
	{
		if (attacker.IsMyActor || target.IsMyActor) {
			if(Singleton<HonorBattleManager>.inst.InBattle)
			{
				if(isDead)
				{
					if(attacker.IsMyActor)
					{
						Singleton<HonorBattleManager>.inst.OwnKill++;
						
						if(PLAYER.campType == Util.CampType.FREEDOM)
						{
							Singleton<HonorBattleManager>.inst.FreedomKill += 1;
						}
						else
						{
							Singleton<HonorBattleManager>.inst.RoyalKill += 1;
						}
					}
					else if(target.IsMyActor)
					{
						Singleton<HonorBattleManager>.inst.OwnDead++;
						
						if(PLAYER.campType == Util.CampType.FREEDOM)
						{
							Singleton<HonorBattleManager>.inst.RoyalKill += 1;
						}
						else
						{
							Singleton<HonorBattleManager>.inst.FreedomKill += 1;
						}
						
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Queues one hit per damaged target, all with the given delay.
	/// </summary>
	private void OnDamageTargets(List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> target_list, string effect,float hitDelay)
    {
        foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE damageInfo in target_list)
        {
            Actor target = Singleton<CharacterManager>.inst.GetActor(damageInfo.target_id);
            if (target != null)
            {
				// Zero damage is skipped.
				if(damageInfo.damage == 0)
				{
					continue;
				}

				int left_damage = damageInfo.damage;
				int damage_step = damageInfo.damage;
				int left_hp = damageInfo.hp_result + left_damage;
				bool is_dead = false;
				float all_time = hitDelay;

				// damage_step equals the damage, so the whole amount goes into one hit.
				// left_damage drops to 0, left_hp equals hp_result, and is_dead follows the DEAD
				// result.
				int current_damage = damage_step;
				if (left_damage <= current_damage)
				{
					current_damage = left_damage;
					is_dead = (damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DEAD);
				}

				CheckInHonorBattle (this, target, is_dead);
				
				left_damage -= current_damage;
				left_hp = damageInfo.hp_result + left_damage;
				KeyValuePair<int, int> damage = default(KeyValuePair<int, int>);
				// Heals become kind 3, and other results kind 1 or 2 by critical. Blocks and
				// dodges keep the default pair of 0 damage and kind 0.
				if (damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.ADDHP)
				{
					damage = new KeyValuePair<int, int>(current_damage, 3);
				}
				else if (damageInfo.type != Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.BLOCKED && 
				         damageInfo.type != Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DODGE)
				{
					damage = new KeyValuePair<int, int>(current_damage, (damageInfo.is_critical) ? 2 : 1);
				}
				target.OnHit(all_time, this, damage, left_hp, is_dead, effect, false);
            }
        }
    }

    /// <summary>
    /// One step of a skill that may be split. The split count is at least 1 when IsSplit is 1 and
    /// exactly 1 otherwise, and buffEffect wins over Effect_Target. Targets are then sorted by how
    /// far right of the caster they lie before their hits are queued.
    /// </summary>
    public void ProcessDamageListOrder(List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> damageList, Data data, string buffEffect)
    {
        curSkillStep++;
        int splitCount = data.GetInt("Split_Count");
        float split_tick = data.GetFloat("Split_Tick");

        string effect = !string.IsNullOrEmpty(buffEffect) ? buffEffect : data.GetString("Effect_Target");

        float holdTime = data.GetFloat("HoldTime");
        if (data.GetInt("IsSplit") == 1)
        {
            splitCount = Mathf.Max(1, splitCount);
        }
        else
        {
            splitCount = 1;
        }
        damageList.Sort(delegate(Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE damageInfo1, Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE damageInfo2)
        {
            int result = 0;
            Actor temp1 = Singleton<CharacterManager>.inst.GetActor(damageInfo1.target_id);
            Actor temp2 = Singleton<CharacterManager>.inst.GetActor(damageInfo2.target_id);
            if (temp1 == temp2 || temp1 == null || temp2 == null)
            {
                return 0;
            }
            Vector3 a = (temp1.transform.position - transform.position).normalized;
            Vector3 b = (temp2.transform.position - transform.position).normalized;
            float cross_a = Vector3.Dot(transform.right, a);
            float cross_b = Vector3.Dot(transform.right, b);

            // Ascending by dot product with transform.right, so left-side targets come first. The
            // last step of a multi-step split runs right to left instead. Targets at dots -0.7 and
            // 0.7 are hit left then right.
            bool isBiggerThan = (curSkillStep != splitCount || splitCount <= 1) ? cross_a - cross_b > 0 : cross_b - cross_a > 0;

            result = isBiggerThan ? 1 : -1;
            // Equal sides fall back to distance, nearer target first.
            if (cross_a - cross_b == 0)
            {
                float a1 = Vector3.Distance(transform.position, temp1.transform.position);
                float b1 = Vector3.Distance(transform.position, temp2.transform.position);
                result = ((a1 - b1) >= 0) ? 1 : -1;
            }
            return result;
        });
        OnDamageSkillTargetsOrder(splitCount, split_tick, effect, damageList);
    }

    /// <summary>
    /// Queues hits in sorted order, each split_tick later than the one before, through the shared
    /// delay field. With split_tick 0.2 and three targets, the delays are 0, 0.2 and 0.4 when
    /// starting from 0, and the next step continues at 0.6.
    /// </summary>
    private void OnDamageSkillTargetsOrder(int splitCount, float split_tick, string buffEffect,List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> target_list)
    {
        foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE damageInfo in target_list)
        {
            Actor target = Singleton<CharacterManager>.inst.GetActor(damageInfo.target_id);
            if (target != null)
            {
                
                int hp = damageInfo.damage;
				
				KeyValuePair<int, int> damage = default(KeyValuePair<int, int>);
				if (damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.ADDHP)
                {
					damage = new KeyValuePair<int, int>(hp, 3);
				}
                else if (damageInfo.type != Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.BLOCKED &&
                         damageInfo.type != Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DODGE)
                {
					damage = new KeyValuePair<int, int>(hp, (damageInfo.is_critical) ? 2 : 1);
				}
				
                bool is_dead = (damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DEAD);
				target.OnHit(delay, this, damage, damageInfo.hp_result, is_dead, buffEffect, false);
                delay += split_tick;
            }
        }

        // Both counters reset once the split count is reached.
        if (curSkillStep >= splitCount)
        {
            curSkillStep = 0;
            delay = 0;
        }
    }

	public void DamageSkillTarget()
	{
		StartCoroutine(DoTargetDamage()) ;
	}

	/// <summary>
	/// Waits until saved damage exists, then applies one entry every 0.3 s, the first at once, with
	/// the fixed hit effect atk_warriorhit2. Buff damage starts for each target hit. When every
	/// entry is done, the target, the target list and the damage list are cleared.
	/// </summary>
	private IEnumerator DoTargetDamage()
	{
		while (damageList.Count == 0)
		{
			yield return null;
		}

		float _startTime = Time.time;
		float _lastTime = 0;
		bool _b = true;
		int _curIdx = 0;
		while ((_curIdx) < damageList.Count)
		{
			if (_b)
			{
				Actor actor_target = Singleton<CharacterManager>.inst.GetActor(damageList[_curIdx].target_id);
				
				int left_damage = damageList[_curIdx].damage;
				
				int damage_step = damageList[_curIdx].damage;
				
				
				int left_hp = damageList[_curIdx].hp_result + left_damage;
				
				bool is_dead = false;
				int current_damage = damage_step;
				
                if (left_damage <= current_damage)
				{
					current_damage = left_damage;
					is_dead = (damageList[_curIdx].type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DEAD);					
				}
				
				left_damage -= current_damage;
				left_hp = damageList[_curIdx].hp_result + left_damage;

				KeyValuePair<int, int> damage = default(KeyValuePair<int, int>);
				if (damageList[_curIdx].type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.ADDHP)
				{
					damage = new KeyValuePair<int, int>(current_damage, 3);
				}
				else if (damageList[_curIdx].type != Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.BLOCKED && damageList[_curIdx].type != Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DODGE)
				{
					damage = new KeyValuePair<int, int>(current_damage, (damageList[_curIdx].is_critical) ? 2 : 1);
				}
				if (actor_target != null)
				{
					actor_target.OnHit(0f, this, damage, left_hp, is_dead, "atk_warriorhit2", false);
				
					StartCoroutine(DoTargetBuffDamage(actor_target.Info.id));
				}
						
				++_curIdx;
				_lastTime = 0 ;
			}
			
			_lastTime += Time.deltaTime ;
			
			// The next entry waits until 0.3 s of frame time have piled up since the last one.
			_b = (_lastTime >= 0.3f) ? true : false ;
			
			yield return new WaitForEndOfFrame();
		}
		
		SetTargetInfo(null);
		SetTarget(null);
		this.TargetList.Clear();
        ClearDamageList();
	}

    /// <summary>
    /// Waits until this target has queued buff damage. If this actor is in SKILL, it chases the
    /// target and, for the skill's BuffTime1 seconds, applies one queued entry per second as a buff
    /// hit. The target's queue is removed at the end either way.
    /// </summary>
    private IEnumerator DoTargetBuffDamage(int targetId)
    {
        while (buffDamageDic.Count == 0 || !buffDamageDic.ContainsKey(targetId) || buffDamageDic[targetId].Count == 0)
        {
            yield return null;
        }

        if (State == CharacterState.SKILL)
        {
            Actor _acotr = Singleton<CharacterManager>.inst.GetActor(targetId);
            skill_info = DataProperty.DataListManager.inst.GetData("Skill", skill_id);
            float _buffTime = skill_info.GetFloat("BuffTime1");
            float _startTime = Time.time;
            float _lastTime = 0;
            bool _b = true;
            SetChaseTarget(_acotr.Info.id);
            while ((Time.time - _startTime) <= _buffTime)
            {
                if (buffDamageDic.ContainsKey(targetId))
                {
                    if (buffDamageDic[targetId].Count > 0)
                    {
                        if (_b)
                        {
                            _lastTime = 0f;

                            Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE damage_info = buffDamageDic[targetId].Dequeue();

                            if (_acotr.Info.id == damage_info.target_id)
                            {
                                KeyValuePair<int, int> damage = default(KeyValuePair<int, int>);
                                if (damage_info.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.BLOCKED)
                                {
                                }
                                else if (damage_info.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DODGE)
                                {
                                }
                                else if (damage_info.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.ADDHP)
                                {
                                    damage = new KeyValuePair<int, int>(damage_info.damage, 3);
                                }
                                else
                                {
                                    damage = new KeyValuePair<int, int>(damage_info.damage, (damage_info.is_critical) ? 2 : 1);
                                }

                                bool is_dead = damage_info.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DEAD;
                                _acotr.OnHit(0f, this, damage, damage_info.hp_result, is_dead, string.Empty, true);
                            }
                        }
                    }
                }

                _lastTime += Time.deltaTime;

                // One entry per second of accumulated frame time.
                _b = (_lastTime >= 1.0f) ? true : false;

                yield return new WaitForEndOfFrame();
            }
        }

        ClearBuffDamageList(targetId);
    }
    /// <summary>
    /// Queues buff hits for every target with the same delay and effect; blocks and dodges keep the
    /// default pair.
    /// </summary>
    private void OnDamageBuffTargets(float hit_delay, string effect_target, List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> target_list)
    {
        foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE damageInfo in target_list)
        {
            Actor actor_target = Singleton<CharacterManager>.inst.GetActor(damageInfo.target_id);
            if (actor_target != null)
            {
                int left_damage = damageInfo.damage;
                float all_time = hit_delay;
                int left_hp = damageInfo.hp_result + left_damage;
                bool is_dead = false;

                left_hp = damageInfo.hp_result + left_damage;
                
                KeyValuePair<int, int> damage = default(KeyValuePair<int, int>);

                if (damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.ADDHP)
                {
                    damage = new KeyValuePair<int, int>(left_damage, 3);
                }
                else if (damageInfo.type != Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.BLOCKED &&
                         damageInfo.type != Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DODGE)
                {
                    damage = new KeyValuePair<int, int>(left_damage, (damageInfo.is_critical) ? 2 : 1);
                }


                is_dead = (damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DEAD);
                actor_target.OnHit(all_time, this, damage, left_hp, is_dead, effect_target, true);
            }
        }
    }

    /// <summary>
    /// Queues one hit per target with the same delay. Unlike the other routes, blocks and dodges
    /// become kind 4, so they can show hit_effect.
    /// </summary>
    public void OnCheckDamageTargets(float hit_delay, List<Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE> target_list, string buff_effect = "", bool hit_by_buff = false, Data skillData = null)
    {
        int i = 0;

        foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE damageInfo in target_list)
        {
			Actor target = Singleton<CharacterManager>.inst.GetActor(damageInfo.target_id);
            if (target != null)
            {
				KeyValuePair<int, int> damage = default(KeyValuePair<int, int>);
                if (damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.BLOCKED)
                {
					damage = new KeyValuePair<int, int>(damageInfo.damage, 4) ;
				}
                else if(damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DODGE)
                {
					damage = new KeyValuePair<int, int>(damageInfo.damage, 4);
				}
                else if (damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.ADDHP)
                {
					damage = new KeyValuePair<int, int>(damageInfo.damage, 3);
				}
                else
                {
					damage = new KeyValuePair<int, int>(damageInfo.damage, (damageInfo.is_critical) ? 2 : 1);
				}
				bool is_dead = (damageInfo.type == Message.Server.Game.Protocol.ZC.PKS_ZC_DAMAGE.RESULT_TYPE.DEAD);
				target.OnHit(hit_delay, this, damage, damageInfo.hp_result, is_dead, buff_effect, hit_by_buff);
				i++;
            }
        }
    }

    private IEnumerator CastingTime(float totalTime, bool casting, bool lasting)
    {
        float timeSum = 0.0f;

        if (casting)
        {
            while (timeSum <= totalTime)
            {
                timeSum += 1.0f / totalTime;
                yield return null;
            }
        }
        else if (lasting)
        {
            timeSum = totalTime;
            
            while (timeSum >= 0)
            {
                timeSum -= 1.0f/totalTime;
                yield return null;
            }
        }
    }

    /// <summary>
    /// Ramps this.scale linearly over the power window. With a begin time of 0, a powerTime of 2
    /// and a scale of 2, a current time of 1 gives 1. After the window the full scale applies;
    /// before it nothing changes.
    /// </summary>
    public void PowerfulTime(float beginTime, float currentTime, float powerTime, float scale)
    {
        if (currentTime >= beginTime && currentTime <= beginTime + powerTime)
        {
            scale *= (currentTime - beginTime) / powerTime;

            this.scale = scale;


        }
        else if (currentTime >= beginTime + powerTime)
        {
            this.scale = scale;
        }
    }

    /// <summary>
    /// 打断施法状态
    /// </summary>
    public void InterruptSkill()
    { 
        // Non-forced, so a pending forced change still wins.
        ChangeState(CharacterState.IDLE, false);
    }

    /// <summary>
    /// Loads only casting_time from the Skill row, for Update's end check.
    /// </summary>
    public void GetCastingTime(int skillid)
    {
        DataProperty.Data skillInfo = DataProperty.DataListManager.inst.GetData("Skill", skillid);
        casting_time = skillInfo.GetFloat("CastingTime");
    }

    /// <summary>
    /// Reads EnergyPoint from the Skill row.
    /// </summary>
    public int GetSkillEnergyPoint(int skillid)
    {
        DataProperty.Data skillInfo = DataProperty.DataListManager.inst.GetData("Skill", skillid);
        return skillInfo.GetInt("EnergyPoint");
    }
    #endregion

    #endregion

    #region Camera Shake
    /// <summary>
    /// Only the local actor's skills and bosses' skills shake the camera. This method plays all
    /// three slots of the skill's SkillShake row.
    /// </summary>
    public void CheckCameraShake(DataProperty.Data skillData)
    {
        if ((!IsMyActor && !Info.isBoss) || skillData == null)
        {
            return;
        }

        EnableCameraShake(skillData, 1);
        EnableCameraShake(skillData, 2);
        EnableCameraShake(skillData, 3);
    }

    /// <summary>
    /// Plays slots 1 and 2 for a boss's start.
    /// </summary>
    public void CheckCameraShake_BossStart(DataProperty.Data skillData)
    {
        if ((!IsMyActor && !Info.isBoss) || skillData == null)
        {
            return;
        }

        EnableCameraShake(skillData, 1);
        EnableCameraShake(skillData, 2);
    }

    /// <summary>
    /// Plays slot 3 for a boss's attack.
    /// </summary>
    public void CheckCameraShake_BossAtk(DataProperty.Data skillData)
    {
        if ((!IsMyActor && !Info.isBoss) || skillData == null)
        {
            return;
        }

        EnableCameraShake(skillData, 3);
    }

    /// <summary>
    /// Reads slot index from the SkillShake row chosen by ShakeNum, for example mode2, shakeCnt2,
    /// delay2 and delta2 for index 2. A missing row returns at once.
    /// </summary>
    private void EnableCameraShake(DataProperty.Data skillData, int index)
    {
        DataProperty.Data shakeData = DataProperty.DataListManager.inst.GetData("SkillShake", skillData.GetInt("ShakeNum"));
        if (shakeData == null)
        {
            return;
        }

        // Mode -1 disables the slot. Modes 0 to 3 select distance, horizontal, vertical or angle
        // shake, each with its own offset column.
        int mode = shakeData.GetInt("mode" + index);
        if (mode == -1)
        {
            return;
        }

        float offset = 0f;
        int shakeCnt = shakeData.GetInt("shakeCnt" + index);
        float shakeDelay = shakeData.GetFloat("delay" + index);
        float delta = shakeData.GetFloat("delta" + index);
        ShakeCamera.Mode shakeMode = ShakeCamera.Mode.DIS;

        if (mode == 0)
        {
            offset = shakeData.GetFloat("disOffset" + index);
            shakeMode = ShakeCamera.Mode.DIS;
        }
        else if (mode == 1)
        {
            offset = shakeData.GetFloat("horOffset" + index);
            shakeMode = ShakeCamera.Mode.HOR;
        }
        else if (mode == 2)
        {
            offset = shakeData.GetFloat("verOffset" + index);
            shakeMode = ShakeCamera.Mode.VER;
        }
        else if (mode == 3)
        {
            offset = shakeData.GetFloat("angleOffset" + index);
            shakeMode = ShakeCamera.Mode.ANGLE;
        }

        // No shake starts while JJC is playing.
        if (!Singleton<JJCManager>.inst.isPlaying)
        {
            StartCoroutine(StartCameraShake(shakeDelay, shakeMode, delta, shakeCnt, offset));
        }
    }

    /// <summary>
    /// After the delay, sets mode, range, count and step on the game camera's ShakeCamera, enables
    /// it, then saves the camera info.
    /// </summary>
    private IEnumerator StartCameraShake(float delayTime, ShakeCamera.Mode mode, float delta, int shakeCnt, float offset)
    {
        yield return new WaitForSeconds(delayTime);

        ShakeCamera shake = Singleton<ZooGameCamera>.inst.transform.GetComponent<ShakeCamera>();
        shake.ShakeMode = mode;
        shake.ShakeRange = offset;
        shake.ShakeCnt = shakeCnt;
        shake.ShakeDelta = delta;
        shake.Enable = true;
        shake.SaveCameraInfo();
    }
    #endregion

    /// <summary>
    /// True when a PC is built with the current main quest's transformer type. The builds then skip
    /// dummies, equipment and mount, and moving in town uses run instead of run_std.
    /// </summary>
    public bool isTransformer = false;
}
