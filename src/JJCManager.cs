/*
 * Replays a recorded two-sided arena fight from text scripts, one script per actor slot. Init
 * stores the scripts and starts the AddMap and SetActors coroutines. SetActors waits for the
 * actors to exist, faces them at each other and shows the ready-go panel, whose OnFinish callback
 * runs StartPVP. StartPVP plays the first entry of every script and starts DoUpdate, which each
 * frame lets CheckPlay fire due entries through Play until every script is at its end, then calls
 * Over to show the result. The shared state is actorList, the two derive lists and the per-script
 * cursors in playOrderList. Reset, called by OnEndScene, clears all of this and must run before
 * Init is called again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using UnityEngine;
using Message.Server.Game.Protocol.ZC;
using Share;
using DataProperty;
using Util;

/********************************************
 *    竞技场数据管理类
 *     MonoBehaviour
 *     Singleton
 *******************************************/
public partial class JJCManager : Singleton<JJCManager>
{
	#region 变量

	//荒原库拉ID
	private const int HYKLID = 3105;
	
	//烽烟库拉ID
	private const int BPKLID = 3125;
	
	//荒原库拉分裂ID
	private const int HYKLFID = 31050;

	//烽烟库拉分裂ID
	private const int BPKLFID = 31250;
	
	//荒原猛犸ID
	private const int HYMXID = 3115;
	
	//夜袭库拉ID
	private const int YSKLID = 3135;
	
	//从机器人
	private const int DERIVE_BASEID = 999999;
	
	//观看者ID起始位置
	private const int VIEWER_BASEID = 989999;

	//机器人玩家原起始速度
	private int mOriginPlayerSpeed;

	//技能栏面板
	private Panel_PVPSkillSlot mPvpPanel;

	//地图
	private GameObject mapGO;

	//Player角色
	private Actor firstActor;
	/// <summary>
	/// Invoked after any script action that can change HP or buffs, and once more in Over; left
	/// null when nobody listens.
	/// </summary>
	public Action OnActorHPChanged;

	//播放时间
	private float lastTime;
	/// <summary>
	/// Time.time when playback began; each entry's tick is measured against it, not against the
	/// previous entry.
	/// </summary>
	private float startTime;
	
	//是否正在PK
	public bool isJJC = false;
	
	//正在播放
	public bool isPlaying = false;

	//胜负
	private bool isWin = false;
	/// <summary>
	/// Passed through to the result panel in Over.
	/// </summary>
	private bool mBackToArena;

	//玩家ID们
	private List<int> actorIdList = new List<int>();
	/// <summary>
	/// One read cursor per script, at the same index as its key in battleScriptDic.
	/// </summary>
	private List<int> playOrderList = new List<int>();
	/// <summary>
	/// Derived actors spawned for slot 0 (side 0); actor2DeriveList collects those spawned by every
	/// other slot.
	/// </summary>
	private List<Actor> actor1DeriveList = new List<Actor>();
	private List<Actor> actor2DeriveList = new List<Actor>();
	/// <summary>
	/// Indexed by the script number in each entry. Slots 0 and 1 are the two fighters; Play treats
	/// slot 2 as fighting on side 0 and slot 3 on side 1.
	/// </summary>
	private Actor[] actorList = new Actor[4];
	/// <summary>
	/// Target point of the last YSKLID skill, captured in action "1" and used as the spawn point
	/// for its derive in action "10".
	/// </summary>
	private Vector3 YSKLSkillInputPos = new Vector3();
	/// <summary>
	/// Skill ids, as strings, that make action "1" play a move-then-cast sequence instead of a
	/// plain cast.
	/// </summary>
	public List<string> moveSkillIdList = new List<string>();

	//刷新时间
	private float deltaTime = 0.2f;
	
	//Script dic
	private Dictionary<int, string[]> battleScriptDic = new Dictionary<int, string[]>();

	//1,1JOB
	private string[] jobMAry = new string[]{"ChuXinZ", "QiShi", "ShiZiJ", "ShaShou", "HuoFaS"};

	//2,2JOB
	private string[] jobWAry = new string[]{"ChuXinZ2", "QiShi2", "ShiZiJ2", "ShaShou2", "HuoFaS2"};

	//3,3头
	private int[] headMAry = new int[]{1, 2, 3};
	/// <summary>
	/// The hair and head tables hold the same values per sex.
	/// </summary>
	private int[] hairMAry = new int[]{1, 2, 3};

	//4,4头
	private int[] headWAry = new int[]{51, 52, 54};
	private int[] hairWAry = new int[]{51, 52, 54};
	
	//观察者id
	private List<int> viewerIdList = new List<int>();
	#endregion
	
	#region Getter && Setter

	/// <summary>
	/// Null until SetActors finds actor 0 when Init is called with needFirActor.
	/// </summary>
	public Actor FirstActor
	{
		get {return firstActor;}
	}
	public Actor[] ActorList
	{
		get {return actorList;}
	}
	#endregion
	
	#region Method

	/// <summary>
	/// Each script string holds lines separated by '\n'. The script at index i drives actorList[i],
	/// so scriptList must not have more entries than there are slots.
	/// </summary>
	public void Init(bool isWin, List<int> idList, List<string> scriptList, bool needFirActor = true, bool backToArena = true)
	{
		this.isWin = isWin;
		mBackToArena = backToArena;
		// SetActors fills slots from this index, so it must restart at 0 for each fight.
		initIdx = 0;
		actorIdList = idList;
		// StartCoroutine runs AddMap up to its first yield, so mapGO exists before SetActors reads
		// its AnimClipPath component.
		StartCoroutine(AddMap());
		
		StartCoroutine(SetActors(needFirActor));
		
		for(int i=0; i<scriptList.Count; i++)
		{
			string[] scriptAry = scriptList[i].Split('\n');

			for(int j=0; j<scriptAry.Length; j++)
			{
				if(scriptAry[j] == string.Empty)
					continue;

				// These two inserts prefix each line with its script index, so "25_1_3105_..." in
				// script 0 becomes "0_25_1_3105_...". Empty lines are left empty.
				scriptAry[j] = scriptAry[j].Insert(0, i.ToString());
				scriptAry[j] = scriptAry[j].Insert(1, "_");
			}
			// Add throws if the key already exists, so battleScriptDic must be cleared by Reset
			// before Init runs again.
			battleScriptDic.Add(i, scriptAry);
			
			playOrderList.Add(0);
		}
		isJJC = true;
	}

	/// <summary>
	/// Next actorList slot for SetActors to fill.
	/// </summary>
	int initIdx;

	// The arena map; the map prefab carries the AnimClipPath of the fighters' PVP animations.
	private IEnumerator AddMap()
	{
		mapGO = OBJ.CreateObject("Map/d_arena_01", null, false);
		mapGO.name = "d_arena_01";
		yield return null;
	}
	
	/// <summary>        
	/// 动态创建玩家
	/// </summary>
	private Actor_Info GetActorInfo(int instance_id, string jobID, int hairId, int hairColorId, int eyeId, float posX, float posY)
	{
		Actor_Info actorInfo = new Actor_Info();
		actorInfo.id = instance_id;
		actorInfo.isPc = true;
		actorInfo.jobID = jobID;
		actorInfo.hairId = hairId;
		actorInfo.hudIcon = "hud_face_" + DataProperty.DataListManager.inst.GetData("Job", jobID).GetString("type");
		actorInfo.cPos = new Util.Vec2(posX, posY);
		actorInfo.dPos = new Util.Vec2(posX, posY);
		actorInfo.hp = 999;

		return actorInfo;
	}

	//随机类
	private static int GetRandomSeed()
	{
		byte[] bytes = new byte[4];
		RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
		rng.GetBytes(bytes);
		return BitConverter.ToInt32(bytes, 0);
	}

	/// <summary>        
	/// 动态创建玩家
	/// </summary>
	private IEnumerator SetActors(bool needFirActor)
	{
		if(needFirActor)
		{
			// Polls the character manager once per frame until the actor with id 0 has been
			// created.
			while(!firstActor)
			{
				firstActor = CharacterManager.inst.GetActor(0);
				yield return new WaitForEndOfFrame();
			}

			firstActor.SetVisibleTitle(false);
			firstActor.enabled = false;

			Animator animator = firstActor.GetComponentInChildren<Animator>();
			// Chooses the "First_M" or "First_W" state and the model pose below.
			string _sex = (firstActor.Info.GetSex(firstActor.Info.jobID) == "M" ? "_M" : "_W");

			Animator actorAnimator = firstActor.gameObject.GetComponentInChildren<Animator>();
			AnimatorOverrideController overrideController = new AnimatorOverrideController();
			overrideController.runtimeAnimatorController = Singleton<ResManager>.inst.ResLoad("Character/BaseAnimator/PVP Animator Controller", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;

			actorAnimator.runtimeAnimatorController = overrideController;

			AnimClipPath animClips = mapGO.GetComponent<AnimClipPath>();
			// Replaces each controller clip with the map's clip that has the same name; null
			// entries are skipped.
			IMCUtil.ForEach(animClips.anims, anim => 
			{
				if (anim)
					overrideController[anim.name] = anim;
			});

			yield return new WaitForEndOfFrame();

			animator.CrossFade("First" + _sex, 0.03f, 0);

			if (_sex == "_W")
			{
				firstActor.GetComponent<shader_mananger>().distanceUp = 4.37f;
				actorAnimator.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, -39.75f, 0));
			}
			else
			{
				firstActor.GetComponent<shader_mananger>().distanceUp = 0.17f;
				actorAnimator.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(13.5f, -53f, 0));
			}
		}

		// A slot advances only when its id is -1, which leaves it empty, or when its actor exists.
		// Otherwise the same slot is retried next frame, so at most one slot is filled per frame.
		while(initIdx < actorIdList.Count)
		{
			if(actorIdList[initIdx] == -1)
			{
				actorList[initIdx] = null;
				initIdx ++;
			}
			else
			{
				Actor actor = CharacterManager.inst.GetActor(actorIdList[initIdx]);

				if(actor)
				{
					actorList[initIdx] = actor;
					initIdx ++;
				}
			}

			yield return new WaitForEndOfFrame();
		}

		// From here on, slots 0 and 1 must hold real actors, because they are targeted and faced
		// at each other.
		PLAYER.current_character_Id = actorIdList[0];

		actorList[0].SetTarget(actorList[1].Info);
		actorList[1].SetTarget(actorList[0].Info);

		actorList[0].SetForward(actorList[0].Info.cPos, actorList[1].Info.cPos);
		actorList[1].SetForward(actorList[1].Info.cPos, actorList[0].Info.cPos);
		
		ChanageHud();

		string _Sound1 = (actorList[0].Info.GetSex(actorList[0].Info.jobID) == "M" ? "_M" : "_W");
		string _Sound2 = (actorList[1].Info.GetSex(actorList[1].Info.jobID) == "M" ? "_M" : "_W");

		if (_Sound1 == "_M")
			StartCoroutine(SOUND.PlaySoundDelay("Sound/voice/voice_wiz_m_atk_long_1", 2.5f, false, null, 0.6f));
		else
			StartCoroutine(SOUND.PlaySoundDelay("Sound/voice/voice_scr_f_atk_long_1", 2.5f, false, null, 0.6f));

		if (_Sound2 == "_M")
			StartCoroutine(SOUND.PlaySoundDelay("Sound/voice/voice_m_skl_cast_3", 2.52f, false, null, 0.5f));
		else
			StartCoroutine(SOUND.PlaySoundDelay("Sound/voice/voice_scr_f_atk_long_1", 2.52f, false, null, 0.5f));

		StartCoroutine(SOUND.PlaySoundDelay("Sound/system/jjc_chongfeng", 2.55f, false, null, 0.7f));

		Panel_ArenaReadyGo readyGoPanel = UI.GetPanel<Panel_ArenaReadyGo>();
		// Playback starts only when the ready-go panel reports that it has finished.
		readyGoPanel.OnFinish = StartPVP;
		readyGoPanel.SetVisible(true);

		mPvpPanel = UI.GetPanel<Panel_PVPSkillSlot>();
		mPvpPanel.SetVisible(true);

		// Saved before any script entry overrides the speed; Over writes it back.
		mOriginPlayerSpeed = actorList[0].Info.nature[NatureType.speed];
	}

	//开始PVP状态
	private void ChanageHud()
	{
		Panel_PlayerInfoSimple infoPanel = UI.GetPanel<Panel_PlayerInfoSimple>();
		infoPanel.HideHud();

		Panel_PVP pvpPanel = UI.GetPanel<Panel_PVP>();
		pvpPanel.SetVisible(true);
	}

	//开始
	private void StartPVP()
	{
		startTime = lastTime = Time.time;
		
		//开始播放内容物体相对应的脚本物体
		for(int i=0; i<battleScriptDic.Count; i++)
		{
			// The first entry of each script plays without a time check, and its cursor moves to
			// 1. That keeps CheckPlay's lookup of the previous entry at index cursor - 1 in range.
			string[] actionAry = battleScriptDic[i][playOrderList[i]].Split('_');

			Play(actionAry);
			playOrderList[i] ++;
		}

		lastTime = Time.time;

		isPlaying = true;
		enabled = true;
		StartCoroutine(DoUpdate());
	}

	/// <summary>        
	/// 动态创建玩家过场动作
	/// </summary>
	private IEnumerator DoUpdate()
	{
		while(isPlaying)
		{
			CheckPlay();

			isPlaying = IsPlaying();

			if(!isPlaying)
			{
				// After the last entries, it waits 1.06 s so the final animations can show before
				// Over.
				yield return new WaitForSeconds(1.06f);
			}
			else
			{
				yield return new WaitForEndOfFrame();
			}
		}
		Over();
	}

	//是否在播放中
	private bool IsPlaying()
	{
		bool isPlay = true;
		int currCount = 0;

		for(int i=0; i<battleScriptDic.Count; i++)
		{
			// A script counts as finished once its cursor reaches its last index (Length - 1),
			// before that entry is played. With no scripts, currCount is 0 >= 0, so playback ends
			// at once.
			if(playOrderList[i] >= battleScriptDic[i].Length - 1)
			{
				currCount ++;
			}
		}
		if(currCount >= battleScriptDic.Count)
		{
			isPlay = false;
		}
		
		return isPlay;
	}

	//播放检查
	private void CheckPlay()
	{
		for(int i=0; i<battleScriptDic.Count; i++)
		{
			if(battleScriptDic[i].Length > playOrderList[i])
			{
				string[] cActionAry = battleScriptDic[i][playOrderList[i]].Split('_');
				// The cursor is at least 1 here because StartPVP already advanced it.
				string[] cBeforeActionAry = battleScriptDic[i][playOrderList[i] - 1].Split('_');

				if(cActionAry.Length > 1)
				{
					// An entry with the same tick as the entry before it plays without a time
					// check. Each call still advances a script by at most one entry, so three
					// entries sharing a tick take three frames.
					if(cBeforeActionAry.Length > 1 && cActionAry[1] == cBeforeActionAry[1])
					{
						Play(cActionAry);
						playOrderList[i] ++;
					}
					else
					{
                        // The tick counts 0.2 s steps from startTime. For example, tick 25 becomes
                        // 25 * 0.2 = 5.0 s, so that entry waits until 5 s after StartPVP.
                        float _timeLong = int.Parse(cActionAry[1]) * this.deltaTime;
						float _playTime = Time.time - startTime;

						if(_playTime >= _timeLong)
						{
							Play(cActionAry);
							playOrderList[i] ++;
						}
					}
				}
				else
				{
					// Entries with no '_' field, such as the empty strings left by blank lines,
					// are skipped without playing.
					playOrderList[i] ++;
				}
			}
		}
	}

	//根据i获取对应的actor
	private Actor GetTargetActor(int index)
	{
		// Returns the opposing fighter for slots 0 and 1, and null for any other slot.
		Actor tActor = null;
		if (index == 0)
		{
			tActor = actorList[1];
		}
		else if (index == 1)
		{
			tActor = actorList[0];
		}
		return tActor;
	}

	//播放
	private void Play(string[] actionAry)
	{
		// After splitting on '_', field [0] is the slot index, [1] is the tick, [2] is the action
		// type and [3] onward are that action's arguments.
		if(actionAry[0] == string.Empty)
			return;

		int i = int.Parse(actionAry[0]);

		int castTimeType = 1;
		int castTime = 1;

		int killHP = 0;
		int tHP = 0;

		switch(actionAry[2])
		{
			case "0":		//idle
				if(actorList[i].Info.hp <= 0)
					return;

				actorList[i].SetSpeedScale(1.0f);

				float x0 = float.Parse(actionAry[3]);
				float y0 = float.Parse(actionAry[4]);

				actorList[i].Info.cPos = new Util.Vec2(actorList[i].transform.position.x, actorList[i].transform.position.z);
				actorList[i].Info.dPos = new Util.Vec2(x0, y0);
				actorList[i].movetype = "common";
				
				// The two fighters take their move speed from argument [5]. Other slots keep their
				// own speed, or 320 when they have none.
				if (i < 2)
				{
					actorList[i].Info.nature[NatureType.speed] = int.Parse(actionAry[5]);
				}

				int speed0 = 320;
				if(actorList[i].Info.nature.ContainKey(NatureType.speed))
				{
					speed0 = actorList[i].Info.nature[NatureType.speed];
				}
				
				// The move duration is speed * 0.001 * distance. For example, speed 320 over a
				// distance of 5 gives 1.6 s.
				float duration0 = speed0 * 0.001f * ((actorList[i].Info.dPos - actorList[i].Info.cPos).magnitude);
				actorList[i].SetDuration(duration0);
				actorList[i].BindPosition(true);
				  actorList[i].ChangeState(CharacterState.RUN, true);
				
				break;
			case "1":		//skill
				if(actorList[i].Info.hp <= 0)
					return;

				Actor tActor1 = null;

				if (i < 2)
				{
					bool isMySelf = (i == 0 ? true : false);
					if (moveSkillIdList.Contains(actionAry[3]))	//如果是角色移动的技能
					{
						Util.Vec2 pos = new Util.Vec2(float.Parse(actionAry[4]), float.Parse(actionAry[5]));
						actorList[i].Info.dPos = pos;
						// The first animation uses the skill id * 10 + 5, so skill 12 plays 125
						// first. The real skill 12 is cast by StartChargeSkill 0.05 s before 125's
						// CastingTime ends.
						int petSkillID = int.Parse(actionAry[3]) * 10 + 5;
						float castTime1 = DataProperty.DataListManager.inst.GetData("Skill", petSkillID).GetFloat("CastingTime");
						actorList[i].ChangeState(CharacterState.IDLE, false);
						actorList[i].m_is_playingskill = 2;

						actorList[i].PlaySkillAnim(petSkillID, true);
						actorList[i].PlaySkill(petSkillID);

						StartCoroutine(StartChargeSkill(castTime1 - 0.05f, actorList[i], int.Parse(actionAry[3]), pos, isMySelf));

						break;
					}

					//1是玩家2 0是自己
					if (i == 0)
					{
						// Target field [6]: "1" means the other fighter, and any other number is
						// looked up among the opposing side's derives by its offset from
						// DERIVE_BASEID. If nothing is found, the skill is dropped.
						tActor1 = (string.IsNullOrEmpty(actionAry[6]) == false && "1" == actionAry[6]) == true ? actorList[1] : GetActorByInstance_id(actor2DeriveList, int.Parse(actionAry[6]));
					}
					else
					{
						tActor1 = (string.IsNullOrEmpty(actionAry[6]) == false && "0" == actionAry[6]) == true ? actorList[0] : GetActorByInstance_id(actor1DeriveList, int.Parse(actionAry[6]));
					}

					if(tActor1 == null)
						return;

					actorList[i].SkillInputPosX = tActor1.Pos.x;
					actorList[i].SkillInputPosY = tActor1.Pos.y;

					actorList[i].SetForward(actorList[i].Info.cPos, actorList[i].Info.dPos);

					PKS_ZC_CHARACTER_SKILL cCharacterSkill = new PKS_ZC_CHARACTER_SKILL();
					cCharacterSkill.skill_id = int.Parse(actionAry[3]);

					if(isMySelf)
					{
						mPvpPanel.ShowCDAni(cCharacterSkill.skill_id);
					}

					if (cCharacterSkill.skill_id == YSKLID)
						YSKLSkillInputPos = new Vector3(actorList[i].SkillInputPosX, 0, actorList[i].SkillInputPosY);

					actorList[i].skill_id = cCharacterSkill.skill_id;
					actorList[i].SetSkill(cCharacterSkill);
					actorList[i].SetForward(actorList[i].Info.cPos, tActor1.Info.cPos);
					actorList[i].ChangeState(CharacterState.SKILL, true);
				}

				break;
			case "2":		//process attack
				tHP = int.Parse(actionAry[3]);

				// Argument [5] maps 0, 1 and 2 to display types 1, 2 and 4. Any other value leaves
				// the type at 1.
				castTimeType = int.Parse(actionAry[5]);
				if(castTimeType == 0)
					castTime = 1;
				if(castTimeType == 1)
					castTime = 2;
				if(castTimeType == 2)
					castTime = 4;

				killHP = 0;
				if(i < 2)
				{

					if (i == 0)
					{
						tActor1 = (string.IsNullOrEmpty(actionAry[4]) == false && "1" == actionAry[4]) ? actorList[1] : GetActorByInstance_id(actor2DeriveList, int.Parse(actionAry[4]));
					}
					else
					{
						tActor1 = (string.IsNullOrEmpty(actionAry[4]) == false && "0" == actionAry[4]) ? actorList[0] : GetActorByInstance_id(actor1DeriveList, int.Parse(actionAry[4]));
					}

					if(tActor1 == null)
						return;

					// The damage is applied straight to Info.hp and can leave it negative. OnHit
					// is told the target is dead when the result is 0 or less.
					killHP = tActor1.Info.hp - tHP;
					
					KeyValuePair<int, int> damageKey = new KeyValuePair<int, int>(tHP, castTime);
					tActor1.Info.hp = killHP;

					tActor1.OnHit(0, actorList[i], damageKey, killHP, killHP <= 0, string.Empty, false);
				}
				else
				{
					Actor _tActor = null;

					// Slot 2 hits side 1 (the second fighter or its derives), and any other slot
					// hits side 0.
					if (i == 2)
					{
						_tActor = (string.IsNullOrEmpty(actionAry[4]) == false && "1" == actionAry[4]) ? actorList[1] : GetActorByInstance_id(actor2DeriveList, int.Parse(actionAry[4]));
					}
					else
					{
						_tActor = (string.IsNullOrEmpty(actionAry[4]) == false && "0" == actionAry[4]) ? actorList[0] : GetActorByInstance_id(actor1DeriveList, int.Parse(actionAry[4]));
					}

					if(_tActor == null)
						return;

					killHP = _tActor.Info.hp - tHP;
					
					KeyValuePair<int, int> damageKey = new KeyValuePair<int, int>(tHP, castTime);
					_tActor.Info.hp = killHP;

					_tActor.OnHit(0, actorList[i], damageKey, killHP, killHP <= 0, string.Empty, false);
				}

				if(OnActorHPChanged != null)
					OnActorHPChanged();
				break;
			case "3":		//natual attack
				tHP = int.Parse(actionAry[3]);

				castTimeType = int.Parse(actionAry[4]);
				if(castTimeType == 0)
					castTime = 1;
				if(castTimeType == 1)
					castTime = 2;
				if(castTimeType == 2)
					castTime = 4;
				
				if(i < 2)
				{
					tHP = int.Parse(actionAry[3]);
					int opPosition = i == 0 ? 1 : 0;
					
					// In this case the damage lands on the slot's own actor, and the opposing
					// fighter is reported as the attacker.
					killHP = actorList[i].Info.hp - tHP;
					
					KeyValuePair<int, int> damageKey = new KeyValuePair<int, int>(tHP, castTime);
					actorList[i].Info.hp = killHP;

					actorList[i].OnHit(0, actorList[opPosition], damageKey, killHP, killHP <= 0, string.Empty, false);
					
					if(OnActorHPChanged != null)
						OnActorHPChanged();
				}
				else
				{
					// Slots 2 and 3 ignore the damage and are only set idle.
					actorList[i].ChangeState(CharacterState.IDLE, true);
				}

				break;
			case "4":		//hp inc
				tHP = int.Parse(actionAry[3]);

				killHP = actorList[i].Info.hp + tHP;
				// Healing is capped at PRO_MAX_HP. For example, 900 HP + 200 with a maximum of
				// 1000 gives 1000.
				if(killHP >= actorList[i].Info.nature[NatureType.PRO_MAX_HP])
				{
					killHP = actorList[i].Info.nature[NatureType.PRO_MAX_HP];
				}
				
				// Display type 3 marks the number as a heal; it is never produced by the damage
				// mapping.
				KeyValuePair<int, int> damageKey1 = new KeyValuePair<int, int>(tHP, 3);
				actorList[i].Info.hp = killHP;

				actorList[i].OnHit(0, actorList[i], damageKey1, killHP, killHP <= 0, string.Empty, false);

				if(OnActorHPChanged != null)
					OnActorHPChanged();

				break;
			case "5":		//buff
				if(actorList[i].Info.hp <= 0 || actorList[i].TargetActor == null)
					return;

				actorList[i].SetForward(actorList[i].Info.cPos, actorList[i].TargetActor.Info.cPos);

				// Argument [3] is "count%buff%buff...", and GetBuffMsg parses each buff. Only the
				// first count buffs are read.
				string[] strAry = actionAry[3].Split('%');
				int buffNum = int.Parse(strAry[0]);
				List<PKS_ZC_BUFF_ITEM> cBuffInfo = new List<PKS_ZC_BUFF_ITEM>();

				int targetInstanceId = 0;
				for(int j=1; j<buffNum + 1; j++)
				{
					PKS_ZC_BUFF pBuffInfo = GetBuffMsg(strAry[j]);
					PKS_ZC_BUFF_ITEM lBuffInfo = new PKS_ZC_BUFF_ITEM();
					lBuffInfo.Id = pBuffInfo.id;
					lBuffInfo.Time = pBuffInfo.remnanttime;
					lBuffInfo.Uid = pBuffInfo.buff_instanceid;

                    cBuffInfo.Add(lBuffInfo);

					// Only the owner of the last buff read is passed to BuffUpdateStatus.
					targetInstanceId = pBuffInfo.owner_instance_id;
				}

                actorList[i].Info.BuffUpdateStatus(cBuffInfo, targetInstanceId, actorList[i]);

				UI.GetPanel<Panel_PVP>().Invalidate_Buff();

				if(OnActorHPChanged != null)
					OnActorHPChanged();
				break;
			case "6":		//idle and cast chop
				if(actorList[i].Info.hp <= 0)
					return;

				DataProperty.Data data = null;
				bool isGddyStats = false;
				if(i < 2)
				{
					actorList[i].Info.dPos = actorList[i].Pos;

					EFF.InterruptEffectFromActor(actorList[i], 1);

					data = DataProperty.DataListManager.inst.GetData("Skill", actorList[i].skill_id);

					// Skill id 0 means no skill is active, so the stun clears the skill flag.
					// Otherwise it clears the flag only if the skill's GiddyBreak is 1.
					if(actorList[i].skill_id == 0)
					{
						isGddyStats =  true;
					}
					else
					{
						isGddyStats = data.GetInt("GiddyBreak") == 1;
					}
					if(isGddyStats)
					{
						actorList[i].m_is_playingskill = 0;
					}
					actorList[i].ChangeState(CharacterState.IDLE, true);
				}
				break;
			case "7":		//attack
				if(actorList[i].Info.hp <= 0)
					return;

				if (i == 0)
				{
					tActor1 = (string.IsNullOrEmpty(actionAry[4]) == false && "1" == actionAry[4]) ? actorList[1] : GetActorByInstance_id(actor2DeriveList, int.Parse(actionAry[4]));
				}
				else
				{
					tActor1 = (string.IsNullOrEmpty(actionAry[4]) == false && "0" == actionAry[4]) ? actorList[0] : GetActorByInstance_id(actor1DeriveList, int.Parse(actionAry[4]));
				}
				
				if(tActor1 == null)
					return;

				actorList[i].SetChaseTarget(tActor1.Info.id);
				if(i < 2)
				{
					// Argument [3] is the attack speed. It is stored on the fighter and also
					// passed to CheckAttackOnHit below.
					actorList[i].Info.nature[NatureType.attackSpeed] = int.Parse(actionAry[3]);
                    actorList[i].SetAttackSpeed(int.Parse(actionAry[3]));
				}

				// Actors with this job also need an explicit target list to attack.
				if(actorList[i].Info.jobID == "ShaShou")	//角色2技能
				{
					List<PKS_ZC_DAMAGE> damageList = new List<PKS_ZC_DAMAGE>();
					PKS_ZC_DAMAGE msg = new PKS_ZC_DAMAGE();
					msg.target_id = tActor1.Info.id;
					damageList.Add(msg);
					actorList[i].SetTargetList("0", damageList);
				}

				//Attack on hit
				CheckAttackOnHit(actorList[i], tActor1, int.Parse(actionAry[5]), int.Parse(actionAry[6]), int.Parse(actionAry[3]));

				actorList[i].ChangeState(CharacterState.ATTACK, true);

				if(OnActorHPChanged != null)
					OnActorHPChanged();
				break;
			case "8":		//跳跃 knockfly
				if(actorList[i].Info.hp <= 0)
					return;
				actorList[i].SetSpeedScale(1.0f);

				float x10 = float.Parse(actionAry[3]);
				float y10 = float.Parse(actionAry[4]);
				// Argument [5] is the knock-back duration. DoResetDuration replaces it with a
				// speed-based value after 0.5 s.
				float knockDuration = float.Parse(actionAry[5]);

				actorList[i].Info.cPos = new Util.Vec2(actorList[i].transform.position.x, actorList[i].transform.position.z);
				actorList[i].Info.dPos = new Util.Vec2(x10, y10);
				int speed1 = 320;
				if(actorList[i].Info.nature.ContainKey(NatureType.speed))
				{
					speed1 = actorList[i].Info.nature[NatureType.speed];
					speed1 -= 320;
				}
				
				actorList[i].SetDuration(knockDuration);
				StartCoroutine(DoResetDuration(actorList[i]));
				data = DataProperty.DataListManager.inst.GetData("Skill", actorList[i].skill_id);
				if(data != null)
				{
					isGddyStats = data.GetInt("KnockFlyBreak") == 1;
					if(isGddyStats)
					{
						actorList[i].m_is_playingskill = 0;
					}
				}
				actorList[i].movetype = "knockfly";
				actorList[i].ChangeState(CharacterState.RUN, true);
				EFF.InterruptEffectFromActor(actorList[i], 0);

				if(OnActorHPChanged != null)
					OnActorHPChanged();
				break;
			case "10":	//derive born
				// 数据库中配置的分身实例Id
				int deriveModelID_9 = DERIVE_BASEID + int.Parse(actionAry[6]);

				// When the active skill is BPKLID, it is switched to BPKLFID and the current skill
				// effect is cleared. The spawn point below then follows the opponent.
				if(actorList[i].skill_id == BPKLID)	//火眼狂犸
				{
					actorList[i].skill_id = actorList[i].Skill_Id = BPKLFID;

					actorList[i].PlaySkill(-1);
				}

				PKS_ZC_DERIVE_INFO deriveInfo = new PKS_ZC_DERIVE_INFO();
				deriveInfo.type_id = int.Parse(actionAry[3]);
				// The derive's id is DERIVE_BASEID + argument [6], the same offset
				// GetActorByInstance_id uses. For example, argument 3 gives 1000002.
				deriveInfo.instance_id = deriveModelID_9;
				// HP and lifetime are maxed, so the derive stays until a "12" entry kills it.
				deriveInfo.hp_max = deriveInfo.hp = int.MaxValue;
				deriveInfo.life = int.MaxValue;
				deriveInfo.pos = new PKS_ZC_VEC2();

				//调整将要释放技能的位置
				if (actorList[i].skill_id == BPKLFID)
				{
					// This lookup only returns an actor for slots 0 and 1.
					Actor tTarget = GetTargetActor(i);

					deriveInfo.pos.x = tTarget.transform.position.x;
					deriveInfo.pos.y = tTarget.transform.position.z;
				}
				else if (actorList[i].skill_id == YSKLID)
				{
					deriveInfo.pos.x = YSKLSkillInputPos.x;
					deriveInfo.pos.y = YSKLSkillInputPos.z;
				}
				else
				{
					deriveInfo.pos.x = float.Parse(actionAry[4]);
					deriveInfo.pos.y = float.Parse(actionAry[5]);
				}

				// Slot 0 spawns into actor1DeriveList; every other slot spawns into
				// actor2DeriveList.
				StartCoroutine(DoBendDerive(i, deriveInfo, deriveModelID_9));
				break;
			case "11":	//derive target
				if(i == 0)
				{
					// Derives are matched by the job id in argument [3], and only the first match
					// is used. Actions "12" and "13" match the same way.
					foreach(Actor derive in actor1DeriveList)
					{
						if(derive.Info.jobID == actionAry[3])
						{
                            derive.SetTarget(actorList[1].Info);
							derive.ChangeState(CharacterState.ATTACK, false);

							break;
						}
					}
				}
				else
				{
					foreach(Actor derive in actor2DeriveList)
					{
						if(derive.Info.jobID == actionAry[3])
						{
                            derive.SetTarget(actorList[0].Info);
							derive.ChangeState(CharacterState.ATTACK, true);
							
							break;
						}
					}
				}

				if(OnActorHPChanged != null)
					OnActorHPChanged();
				break;
			case "12":	//derive dead							
				if(i == 0)
				{
					Actor sDerive_0 = null;
					foreach(Actor derive in actor1DeriveList)
					{
						if(derive.Info.jobID == actionAry[3])
						{
							sDerive_0 = derive;
							
							break;
						}
					}
					
					if(sDerive_0)
					{
						sDerive_0.ChangeState(CharacterState.DEAD, true);
						// Removing the derive here stops later target lookups from returning a
						// dead actor.
						actor1DeriveList.Remove(sDerive_0);
					}
				}
				else
				{
					Actor sDerive_1 = null;
					foreach(Actor derive in actor2DeriveList)
					{
						if(derive.Info.jobID == actionAry[3])
						{
							sDerive_1 = derive;
							
							break;
						}
					}
					
					if(sDerive_1)
					{
						sDerive_1.ChangeState(CharacterState.DEAD, true);
						actor2DeriveList.Remove(sDerive_1);
					}
				}

				break;
			case "13":	//derive idle
				Actor tDerive_12 = null;
				if(i == 0)
				{
					foreach(Actor derive in actor1DeriveList)
					{
						if(derive.Info.jobID == actionAry[3])
						{
							tDerive_12 = derive;
							break;
						}
					}
				}
				else
				{
					foreach(Actor derive in actor2DeriveList)
					{
						if(derive.Info.jobID == actionAry[3])
						{
							tDerive_12 = derive;
							break;
						}
					}
				}
				
				if(!tDerive_12)
					return;

				tDerive_12.SetSpeedScale(1.0f);
				
				float x6 = float.Parse(actionAry[4]);
				float y6 = float.Parse(actionAry[5]);
				
				tDerive_12.Info.cPos = new Util.Vec2(tDerive_12.transform.position.x, tDerive_12.transform.position.z);
				tDerive_12.Info.dPos = new Util.Vec2(x6, y6);

				int speed = 320;
				if(tDerive_12.Info.nature.ContainKey(NatureType.speed))
				{
					speed = tDerive_12.Info.nature[NatureType.speed];
				}
				
				// This uses the same formula as action "0": speed * 0.001 * distance.
				float duration = speed * 0.001f * ((tDerive_12.Info.dPos - tDerive_12.Info.cPos).magnitude);
				tDerive_12.SetDuration(duration);
				tDerive_12.BindPosition(true);
				tDerive_12.ChangeState(CharacterState.RUN, true);

				break;
			case "17":	//derive stop
				if(i < 2)
				{
					if(actorList[i].Info.hp <= 0)
						return;

					// The destination is set to the current position so the actor stops where it
					// stands.
					actorList[i].Info.dPos = actorList[i].Pos;
					actorList[i].ChangeState(CharacterState.IDLE, true);
				}
				break;
			case "21":	//his pet attack
				Actor hisDerive = null;
				if (i == 2)
				{
					// Argument [3] picks the target with the same side rule as action "2"; [4] is
					// the damage and [5] the display type.
					hisDerive = (string.IsNullOrEmpty(actionAry[3]) == false && "1" == actionAry[3]) ? actorList[1] : GetActorByInstance_id(actor2DeriveList, int.Parse(actionAry[3]));
				}
				else
				{
					hisDerive = (string.IsNullOrEmpty(actionAry[3]) == false && "0" == actionAry[3]) ? actorList[0] : GetActorByInstance_id(actor1DeriveList, int.Parse(actionAry[3]));
				}
				PetAttack(actorList[i], hisDerive, int.Parse(actionAry[4]), int.Parse(actionAry[5]));
				break;
			default:
				break;
		}
	}

	// 发送技能
	private IEnumerator StartChargeSkill(float delayTime, Actor actorAttacker, int skillID, Util.Vec2 dPos, bool isMySelf)
	{
		// Waits out the move animation, then places the actor at dPos and casts the real skill.
		yield return new WaitForSeconds(delayTime);

		actorAttacker.SetForward(actorAttacker.Info.cPos, actorAttacker.Info.dPos);

		PKS_ZC_CHARACTER_SKILL msg = new PKS_ZC_CHARACTER_SKILL();
		msg.skill_id = skillID;

		if (isMySelf)
		{
			mPvpPanel.ShowCDAni(msg.skill_id);
		}

		actorAttacker.skill_id = msg.skill_id;
		actorAttacker.SetSkill(msg);

		// The position is written to both Info.cPos and Pos, so the skill starts from the landing
		// point.
		actorAttacker.Info.cPos = dPos;
		actorAttacker.Pos.x = actorAttacker.Info.cPos.x;
		actorAttacker.Pos.y = actorAttacker.Info.cPos.y;

		actorAttacker.ChangeState(CharacterState.SKILL, true);
	}

	//根据instance_id获取actor实例
	private Actor GetActorByInstance_id(List<Actor> actorList, int instance_id)
	{
		foreach (Actor actor in actorList)
		{
			// Script ids are offsets, so the stored id is compared with DERIVE_BASEID +
			// instance_id.
			if (actor.Info.id == DERIVE_BASEID + instance_id)
				return actor;
		}
		return null;
	}

	//分身出现
	private IEnumerator DoBendDerive(int actorIdx, PKS_ZC_DERIVE_INFO deriveMsg, int instance_id)
	{
		// Waits until the end of the frame before asking the character manager to create the
		// derive.
		yield return new WaitForEndOfFrame();
		if (actorIdx == 0)
		{
			CharacterManager.inst.BindDerive(deriveMsg);
			StartCoroutine(DoDerive(actor1DeriveList, instance_id));
		}
		else
		{
			CharacterManager.inst.BindDerive(deriveMsg);
			StartCoroutine(DoDerive(actor2DeriveList, instance_id));
		}
	}
	
	/// <summary>
	/// After 0.5 s of knock-back, resets the move duration to (speed + 200) * 0.001 * distance. For
	/// example, speed 320 over a distance of 2 gives 1.04 s. Actors with no speed value use 320
	/// without the 200 bonus.
	/// </summary>
	private IEnumerator DoResetDuration(Actor actor)
	{
		float startTime = Time.time;
		while (Time.time - startTime < 0.5f)
		{
			yield return new WaitForEndOfFrame();
		}

		int speed = 320;
		if(actor.Info.nature.ContainKey(NatureType.speed))
		{
			speed = actor.Info.nature[NatureType.speed];
			speed += 200;
		}
		float duration = speed * 0.001f * ((actor.Info.dPos - actor.Info.cPos).magnitude);
		actor.SetDuration(duration);
	}

	//生成分身将话给添加进分身的list中
	private IEnumerator DoDerive(List<Actor> actorDeriveList, int instance_id)
	{
		Actor deriveActor = null;
		// Polls once per frame until the created derive can be found by its id. It loops for as
		// long as that takes.
		while (deriveActor == null)
		{
			deriveActor = CharacterManager.inst.GetActor(instance_id);
			yield return new WaitForEndOfFrame();
		}

		if(deriveActor == null)
			deriveActor = CharacterManager.inst.GetActor(instance_id);

		actorDeriveList.Add(deriveActor);

		// Derives with these three model names start attacking the opposing fighter as soon as
		// they appear.
		if (deriveActor.data.Name == "MuTongPao" || deriveActor.data.Name == "HuoYanKL" || deriveActor.data.Name == "HuoYanMX")
		{
			Actor target = (actorDeriveList == actor1DeriveList) ? actorList[1] : actorList[0];
			deriveActor.SetTargetInfo(target.Info);

			deriveActor.ChangeState(CharacterState.ATTACK, true);
		}

		yield return new WaitForEndOfFrame();
	}

	//获取buff说明
	private PKS_ZC_BUFF GetBuffMsg(string buffInfo)
	{
		PKS_ZC_BUFF msg = new PKS_ZC_BUFF();
		string[] bufAry = buffInfo.Split('@');
		// Each buff is "uid@owner@buffId@level@caster@remainingTime", and the fields are read in
		// that order.
		msg.buff_instanceid = uint.Parse(bufAry[0]);
		msg.id = int.Parse(bufAry[2]);
		msg.level = int.Parse(bufAry[3]);
		msg.owner_instance_id = int.Parse(bufAry[1]);
		msg.caster_instance_id = int.Parse(bufAry[4]);
		msg.remnanttime = float.Parse(bufAry[5]);

		// Owners 0 and 1 are script slot numbers, so they are replaced by the ids of the two arena
		// fighters.
		if (msg.owner_instance_id == 0)
		{
			msg.owner_instance_id = ARENA.FirID;
		}
		else if (msg.owner_instance_id == 1)
		{
			msg.owner_instance_id = ARENA.SecID;
		}

		return msg;
	}

	/// <summary>        
	/// 动态创建玩家结束
	/// </summary>
	private void Over()
	{
		if(OnActorHPChanged != null)
			OnActorHPChanged();

		// The win flag comes from Init and is not derived from the replay.
		Panel_ArenaResult resultPanel = UI.GetPanel<Panel_ArenaResult>();
		resultPanel.Init(isWin, mBackToArena);
		resultPanel.SetVisible(true);
		
		enabled = false;

		// Restores the speed saved at the end of SetActors, because script moves overwrite it.
		PLAYER.CurrentActorInfo.nature[NatureType.speed] = mOriginPlayerSpeed;
	}

	//重置场景
	public void Reset()
	{
		//清除场景名称
		DestroyImmediate(GameObject.Find("d_arena_01"));
		DestroyImmediate(GameObject.Find("d_arena_01_tok"));

		// Clears the player's target before the actors it may point to are removed.
		if(PLAYER.CurrentActor)
		{
			PLAYER.CurrentActor.SetTarget(null);
		}

		if(firstActor)
			CharacterManager.inst.RemoveActor(firstActor.Info.id);
		foreach(Actor actor in actorList)
		{
			if(actor)
				CharacterManager.inst.RemoveActor(actor.Info.id);
		}
		foreach(Actor derive in actor1DeriveList)
		{
			if(derive)
				CharacterManager.inst.RemoveActor(derive.Info.id);
		}
		foreach(Actor derive in actor2DeriveList)
		{
			if(derive)
				CharacterManager.inst.RemoveActor(derive.Info.id);
		}
		foreach(int idx in viewerIdList)
		{
			CharacterManager.inst.RemoveActor(idx);
		}

		// Clearing battleScriptDic and playOrderList here lets the next Init add script keys from
		// 0 again.
		actorIdList.Clear();
		actor1DeriveList.Clear();
		actor2DeriveList.Clear();
		playOrderList.Clear();
		battleScriptDic.Clear();
		viewerIdList.Clear();
	}

	//当场景结束时
	public void OnEndScene()
	{
		// Coroutines are stopped first so that polling, playback and derive spawning do not run
		// against actors that Reset removes.
		StopAllCoroutines();

		isPlaying = false;

		Reset();
	}

	/// <summary>
	/// Applies a derive's or slot's hit on target at a fixed attack speed of 500, then plays the
	/// attack animation. It does nothing when the target is null.
	/// </summary>
	private void PetAttack(Actor attacker, Actor target, int damage, int type)
	{
        if(!target)
        {
            return;
        }
        int attackSpeed = 500;

		CheckAttackOnHit(attacker, target, damage, type, attackSpeed);

		attacker.SetTarget(target.Info);
		attacker.m_current_animID = "NONE";
		attacker.SetAttackSpeed(attackSpeed);
		attacker.ChangeState(CharacterState.ATTACK, false);
	}

	//攻击后给攻击对象添加 buff 等
	private void CheckAttackOnHit(Actor attacker, Actor target, int damageVal, int type, float attackSpeed)
	{
		int killHP = target.Info.hp - damageVal;
		
		int castTimeType = 1;
		
		// Maps type 0, 1 and 2 to display types 1, 2 and 4; any other value gives 1.
		if(type == 0)
			castTimeType = 1;
		else if(type == 1)
			castTimeType = 2;
		else if(type == 2)
			castTimeType = 4;
		
		KeyValuePair<int, int> damageKey = new KeyValuePair<int, int>(damageVal, castTimeType);
		float delay;
		
		//爆击率
		if(attacker.Info.isPc)
		{
			// Range(0, 10) returns 0 to 9. Values 5 to 9 (half the cases) use hitDelay and the
			// first attack; values 0 to 4 use hitDelay2 and set isATK_2.
			int critialVal = UnityEngine.Random.Range(0, 10);
			
			if(critialVal > 4)
			{
                delay = attackSpeed * 0.001f * 0.9f * attacker.hitDelay;
				attacker.isATK_2 = false;
			}
			else
			{
                delay = attackSpeed * 0.001f * 0.9f * attacker.hitDelay2;
				attacker.isATK_2 = true;
			}
		}
		else
		{
            delay = attackSpeed * 0.001f * 0.9f * attacker.hitDelay;
		}

        // For example, attack speed 500 and hitDelay 1 give 500 * 0.001 * 0.9 * 1 + 0.1 = 0.55 s.
        delay = delay + 0.1f;

        // The HP change is applied at once, and only the hit reaction is delayed.
        target.Info.hp = killHP;
        target.OnHit(delay, attacker, damageKey, killHP, killHP <= 0, string.Empty, false);
	}
	#endregion
}
