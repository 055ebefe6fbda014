/*
 * Builds and sends the client's game-server requests and keeps the state that throttles movement
 * updates. Most methods fill one request from their arguments and PLAYER state, then send it
 * through m_protocol at once. Movement works in two steps. Move picks a destination, stores it in
 * m_last_move_point and plays it locally through NET.GAME_RES.OnMove with the shared m_msg_move.
 * Process, fed the frame time, sends that destination at most once per 0.2 s tick while it differs
 * from the last one sent or ForceSendMove is set. Move writes into the vectors that ResetMovePoint
 * creates, and Emoticon and Pose are limited to one send per half second.
 */
using UnityEngine;
using System.Collections.Generic;
using static Protocol;
using System;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using Util;
using Share;


/// <summary>
/// GameServer网络收发时间
/// </summary>
public static partial class NET {

    internal static partial class GAME_REQ
    {
        /// <summary>
        /// Seconds gathered since the last move send; reset on each send and by ResetMovePoint.
        /// </summary>
        static float m_move_elapsed_time = 0f;
        /// <summary>
        /// Minimum gap between move sends: 0.2 s allows at most five per second.
        /// </summary>
        static float m_move_tick = 0.2f;

        /// <summary>
        /// Latest local destination; only x and z are compared and sent.
        /// </summary>
        static Vector3 m_last_move_point = Vector3.zero;
        /// <summary>
        /// Destination last sent, which Process compares with m_last_move_point to decide whether
        /// to send again.
        /// </summary>
        static Vector3 m_last_send_point = Vector3.zero;
        /// <summary>
        /// Makes the next Process call send even when the point is unchanged and the tick has not
        /// elapsed; cleared after that send.
        /// </summary>
        public static bool ForceSendMove = false;

        /// <summary>
        /// One move message shared by every Move call and handed to NET.GAME_RES.OnMove;
        /// ResetMovePoint gives it new destination and position vectors, which Move then overwrites
        /// in place.
        /// </summary>
        static PKS_ZC_FieldObject_MOVE m_msg_move = new PKS_ZC_FieldObject_MOVE();

        /// <summary>
        /// Starts at the time the class is initialised, so an emoticon within half a second of that
        /// is dropped; Pose keeps its own separate timestamp below.
        /// </summary>
        static DateTime m_datetime_last_emoticon = DateTime.FromBinary( DateTime.Now.ToBinary());
        static DateTime m_datetime_last_pose = DateTime.FromBinary(DateTime.Now.ToBinary());

        static ServerConnected m_server_connected;
        //------------------------------------------
        public static void EnterWorld()
        {
            // Carries the PLAYER account and character ids together with the CAPTCHA value, which
            // SendOfflineLogin also sends as its token.
            PKS_CZ_ENTER_WORLD sndMsg = new PKS_CZ_ENTER_WORLD();
            sndMsg.account_uid = PLAYER.account_uid;
            sndMsg.account_id = PLAYER.account_id;
            sndMsg.character_uid = PLAYER.current_character_uid;
            sndMsg.CAPTCHA = PLAYER.CAPTCHA;
            m_protocol.Send(sndMsg);

        }

        public static void ChooseMap( int mapID , int channelID )
        {

            PKS_CZ_CHOOSE_MAP sndMsg = new PKS_CZ_CHOOSE_MAP();
            sndMsg.mapId = mapID;
			sndMsg.channel = channelID;
            m_protocol.Send(sndMsg);
        }

        public static void SendOfflineLogin(int uid)
        {
            PKS_CZ_OFFLINE_LOGIN sndMsg = new PKS_CZ_OFFLINE_LOGIN();
            sndMsg.uid = uid;
            sndMsg.token = PLAYER.CAPTCHA;
            m_protocol.Send(sndMsg);
        }

		public static void BackToBarrack()
		{
			// Only acts while the protocol host is the zone server; otherwise the call does
			// nothing. zoneID is cleared before the request goes out.
			if(m_protocol.Host==HOST_TYPE.ZONE)
			{
				MapManager.inst.zoneID = 0;
				PKS_CZ_BACK_TO_BARRACK sndMsg = new PKS_CZ_BACK_TO_BARRACK();
				m_protocol.Send(sndMsg);
			}
		}

		// 离开当前区域
		public static void LeaveWorld(bool is_end_game)
		{
			if(m_protocol.Host==HOST_TYPE.ZONE )
			{
				MapManager.inst.zoneID = 0;
				PKS_CZ_LEAVE_WORLD sndMsg = new PKS_CZ_LEAVE_WORLD();
				sndMsg.is_end_game = is_end_game;
				m_protocol.Send(sndMsg);

				// Leaving without ending the game also sets the protocol to connecting; ending the
				// game skips this.
				if(!is_end_game)
				{
				    m_protocol.SetConnecting(true);
				}
			}
		}
        /// <summary>
        /// 切换地图
        /// </summary>
        /// <param name="zone_id"></param>
        /// <param name="gate_id"></param>
		public static void MoveZone(int zone_id, int gate_id = 0)
		{
			PKS_CZ_MOVE_ZONE sndMsg = new PKS_CZ_MOVE_ZONE();
			sndMsg.zone_id = zone_id;
            sndMsg.gate_id = gate_id;
			m_protocol.Send(sndMsg);
		}
        /// <summary>
        /// 设置最终目标点
        /// </summary>
        public static Vector3 LastMovePoint { set { m_last_move_point = value; } get { return m_last_move_point; } }
        /// <summary>
        /// 激活移动消息 回复到静止
        /// </summary>
		public static void ResetMovePoint()
		{
			// Making both points equal the actor's current view position, with the timer at zero,
			// means Process sends nothing until a new destination is set, and the next send waits
			// a full tick unless forced.
			m_last_move_point = PLAYER.CurrentActor.View_Pos;
			m_last_send_point = m_last_move_point;
			m_move_elapsed_time = 0f;
			
			// New destination and position vectors, which Move fills on each click.
			m_msg_move.instance_id = PLAYER.current_character_Id;
			m_msg_move.destination = new PKS_ZC_VEC2();
			m_msg_move.position = new PKS_ZC_VEC2();
		}
        /// <summary>
        /// 暂停自动寻路 下个心跳包停止移动
        /// </summary>
        public static void StopSendMoveMsg()
        {
            // 用户自动寻路 把最后的坐标设置成一样来停止移动
            m_last_send_point.x = m_last_move_point.x;
            // Copying only x and z is enough, because Process compares only those two; y is left
            // as it was.
            m_last_send_point.z = m_last_move_point.z;
        }
        /// <summary>
        /// 自动寻路
        /// </summary>
        /// <param name="deltaTime"></param>
        public static void Process(float deltaTime)
        {
            // 跑图时 不处理 
            if (PLAYER.MapTransforming) return;

            // The timer keeps running while nothing changes, so after a pause the first new
            // destination goes out on the next call without waiting another tick.
            m_move_elapsed_time += deltaTime;

            // 检测 本地寻路终点 上次发送终点，相等不需要重发
            float e = 0.0001f;
            // The tolerance of 0.0001 applies to x and z separately, and y is ignored: last sent
            // (10, 5) and new (10.00005, 5) do not count as a change.
            if (System.Math.Abs(m_last_move_point.x - m_last_send_point.x) > e || System.Math.Abs(m_last_move_point.z - m_last_send_point.z) > e || ForceSendMove)
            {
                // ForceSendMove also skips the tick wait.
                if (m_move_elapsed_time >= m_move_tick || ForceSendMove)
                {
                    m_move_elapsed_time = 0f;
                    // Recorded before sending, so the same point is not sent again on later calls.
                    m_last_send_point = m_last_move_point;
                    // Vector3 转 两个参数
                    Vec2 v = new Vec2(m_last_move_point.x, m_last_move_point.z);
                    // The world x and z go out as the message's x and y.
                    PKS_CZ_CHARACTER_MOVE move = new PKS_CZ_CHARACTER_MOVE();
                    move.x = v.x;
                    move.y = v.y;
                    m_protocol.Send(move);
                    // Each move send clears the auto-pathfinding flag that Request_AutoPathFinding
                    // sets to 1.
                    PLAYER.isAutoPathfinding = 0;
                    ForceSendMove = false;
                }
            }
        }
		/// <summary>
		/// 点击地图任意位置
		/// </summary>
		/// <param name="hitPoint"></param>
		public static void Move(Vector3 hitPoint)
		{
			// 取消角色选中
            PLAYER.CurrentActor.ReleaseTarget();

			Vec2 des_point;
			string animName;
			Vec2 cur_pos;
			Vector3 final_point;
			Vec2 v2;
			Vec2 final_point_v2;
		
			// With the joystick enabled there are three outcomes: ignore the point, move exactly
			// to it when it lies in the map's triangles, or steer toward it through
			// MapManager.GetDirection.
			if (PLAYER.Joystick.enable)
			{
				// Ignored while the joystick itself drives pathfinding or when the point lies in a
				// limited area; the target was already released above.
				if (PLAYER.IsFindPathByJoystick || MapManager.inst.IsInLimitArea(hitPoint))
				{
					return;
				}

				if (MapManager.inst.PointInTriangles(hitPoint))
				{
					// 传送门必须点击 不能使摇杆
					des_point = new Vec2(hitPoint.x, hitPoint.z);
					m_last_move_point = hitPoint;
					m_msg_move.destination.x = des_point.x;
					m_msg_move.destination.y = des_point.y;
					m_msg_move.position.x = PLAYER.CurrentActor.Pos.x;
					m_msg_move.position.y = PLAYER.CurrentActor.Pos.y;
					m_msg_move.speed_scale = 1.0f;
					// Duration is speed stat × 0.001 × distance on the 2D plane: a speed of 500
					// over a distance of 4 gives 500 × 0.001 × 4 = 2.0. Actor Pos is a Vec2 whose
					// y holds the world z.
					m_msg_move.duration = PLAYER.CurrentActorInfo.nature[NatureType.speed] * 0.001f * (PLAYER.CurrentActor.Pos - des_point).magnitude;
                    // Plays the move locally at once; the server hears of it only when Process
                    // sends m_last_move_point.
                    NET.GAME_RES.OnMove(PLAYER.CurrentActor, m_msg_move);
				}
				else
				{
					// 摇杆靠近 范围限定，确定动画是run1 还是run2
					animName = null;
					// Towns use "run_std" and other maps "run".
					if (MapManager.inst.IsTown())
						animName = "run_std";
					else
						animName = "run";

					Vector3 pos = PLAYER.CurrentActor.View_Pos;
					cur_pos = new Vec2(pos.x, PLAYER.CurrentActor.View_Pos.z);

                    // The run animation is not started while an attack skill is playing.
                    if (PLAYER.CurrentActor.m_is_playingskill != (int)PLAYER_SKILL_STATE.ATTACK)         
					    PLAYER.CurrentActor.PlayAnim(animName);

					// 当不在三角形内时移动下一个三角形 判断移动
					if (PLAYER.InTriangleIndex < 0) return;

					// A zero result means no direction was found: nothing moves and
					// m_last_move_point keeps its old value.
					final_point = MapManager.inst.GetDirection(PLAYER.CurrentActor.View_Pos, hitPoint);
					final_point_v2 = new Vec2(final_point.x, final_point.z);
					if (final_point != Vector3.zero)
					{
						m_msg_move.destination.x = final_point.x;
						m_msg_move.destination.y = final_point.z;
						m_msg_move.position.x = PLAYER.CurrentActor.Pos.x;
						m_msg_move.position.y = PLAYER.CurrentActor.Pos.y;
						m_msg_move.speed_scale = 1.0f;
						m_msg_move.duration = PLAYER.CurrentActorInfo.nature[NatureType.speed] * 0.001f * (PLAYER.CurrentActor.Pos - new Vec2(final_point.x, final_point.z)).magnitude;

						m_last_move_point = final_point;
                        NET.GAME_RES.OnMove(PLAYER.CurrentActor, m_msg_move);
					}
				}
			}
			else
			{
				// Without the joystick the clicked point is used as it is, with no limited-area or
				// triangle checks.
				v2 = new Vec2(hitPoint.x, hitPoint.z);
				m_last_move_point = hitPoint;
				m_msg_move.destination.x = v2.x;
				m_msg_move.destination.y = v2.y;
				m_msg_move.position.x = PLAYER.CurrentActor.Pos.x;
				m_msg_move.position.y = PLAYER.CurrentActor.Pos.y;
				m_msg_move.speed_scale = 1.0f;
				m_msg_move.duration = PLAYER.CurrentActorInfo.nature[NatureType.speed] * 0.001f * (PLAYER.CurrentActor.Pos - v2).magnitude;

                NET.GAME_RES.OnMove(PLAYER.CurrentActor, m_msg_move);
			}
		}
        /// <summary>
        /// 发送请求 搓玩法
        /// </summary>
        /// <param name="id"></param>
        public static void Request_PlayWrap(int id)
        {
            PKS_CZ_QUEST_PLAY_WRAP req = new PKS_CZ_QUEST_PLAY_WRAP();
            req.instanceID = id;
            m_protocol.Send(req);
        }
        /// <summary>
        /// 发送请求 Quest
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="targetID"></param>
        public static void Request_QuestWrap(int targetType, int targetID)
        {
			if (PLAYER.MapTransforming) return;
            PKS_CZ_QUEST_WRAP req = new PKS_CZ_QUEST_WRAP();
            req.targetID = targetID;
            req.targetType = targetType;
            m_protocol.Send(req);
        }

        public static void Request_AutoPathFinding(string targetName, int targetType)
        {
            if (PLAYER.MapTransforming) return;

            // The auto-pathfinding state is set before the lookup, and is cleared again by the
            // next move send in Process.
            PLAYER.isAutoPathfinding = 1;
            PLAYER.autoPFTarget = targetName;
            PLAYER.autoPFType = targetType;

            Vec2 destination = new Vec2();
            // Types 1, 2 and 3 read genPosX and genPosZ of the named row from ZoneNPC, ZoneMonster
            // and ZoneGoods. Any other type leaves the destination at the default Vec2, and the
            // request is still sent.
            if (targetType == 1)
            {
                destination = new Vec2(
                    DataProperty.DataListManager.inst.GetData("ZoneNPC", targetName).GetFloat("genPosX"),
                    DataProperty.DataListManager.inst.GetData("ZoneNPC", targetName).GetFloat("genPosZ"));
            }
            else if (targetType == 2)
            {
                destination = new Vec2(
                    DataProperty.DataListManager.inst.GetData("ZoneMonster", targetName).GetFloat("genPosX"),
                    DataProperty.DataListManager.inst.GetData("ZoneMonster", targetName).GetFloat("genPosZ"));
            }
            else if (targetType == 3)
            {
                destination = new Vec2(
                    DataProperty.DataListManager.inst.GetData("ZoneGoods", targetName).GetFloat("genPosX"),
                    DataProperty.DataListManager.inst.GetData("ZoneGoods", targetName).GetFloat("genPosZ"));
            }
            PLAYER.autoDestination = destination;

            PKS_CZ_CHARACTER_AUTOPATHFINDING req = new PKS_CZ_CHARACTER_AUTOPATHFINDING();
            req.targetName = targetName;
            req.targetType = targetType;
            m_protocol.Send(req);
        }
        /// <summary>
        /// 发送请求 角色 攻击
        /// </summary>
        /// <param name="type"></param>
        /// <param name="target_instance_id"></param>
        public static void Request_Attack(ActorType type, int target_instance_id)
        {
            Actor prcActor = CharacterManager.inst.GetActor(target_instance_id);

            PKS_CZ_CHARACTER_ATTACK req = new PKS_CZ_CHARACTER_ATTACK();
            req.target_instance_id = target_instance_id;
            req.target_type = (int)type;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 发送请求 Buff状态
        /// </summary>
        /// <param name="buff_id"></param>
        /// <param name="buff_name"></param>
        public static void Request_Buff(int buff_id, string buff_name)
        {
            PKS_CZ_CHARACTER_BUFF req = new PKS_CZ_CHARACTER_BUFF();
            req.buff_id = buff_id;
            req.buff_name = buff_name;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 发送请求 宠物模型
        /// </summary>
        /// <param name="pet_uid"></param>
        /// <param name="isExist"></param>
        public static void Request_Pet(ulong pet_uid, bool isExist,int owner_instance_id)
        {
            PKS_CZ_CHARACTER_PET req = new PKS_CZ_CHARACTER_PET();
            req.isExist = isExist;
            req.owner_instance_id = owner_instance_id;
            req.pet_uid = pet_uid;
            m_protocol.Send(req);
        }
        public static void Request_Mount(int typeid,bool isEquip,int owner_instance_id)
        {
            Actor prcActor = CharacterManager.inst.GetActor(owner_instance_id);

            PKS_CZ_PET_MOUNTS req = new PKS_CZ_PET_MOUNTS();
            req.TypeId = typeid;
            m_protocol.Send(req);
        }
        public static void Request_BindAPC(int instance_uid, bool isExist,int owner_instance_id)
        {
            PKS_CZ_CHARACTER_APC req = new PKS_CZ_CHARACTER_APC();
            req.instance_uid = instance_uid;
            req.isExist = isExist;
            req.owner_instance_id = owner_instance_id;

            m_protocol.Send(req);
        }
        /// <summary>
        /// 发送消失入库消息
        /// </summary>
        /// <param name="instance_id"></param>
        public static void Request_RemoveAPC(int instance_id)
        {
            PKS_ZC_APC_REMOVE req = new PKS_ZC_APC_REMOVE();
            req.instance_id = instance_id;
            m_protocol.Send(req);
        }
        public static void Request_GetActorEquip(int instance_id,bool isAPC)
        {
            PKS_CZ_PC_EQUIP_INFO req = new PKS_CZ_PC_EQUIP_INFO();
            req.instance_id = instance_id;
            req.is_apc = isAPC;
            m_protocol.Send(req);
        }
        public static void Request_SkillReady()
        {
            PKS_CZ_SKILL_SKILLREADY req = new PKS_CZ_SKILL_SKILLREADY();
            req.instance_id = PLAYER.current_character_Id;
            m_protocol.Send(req);
        }
        public static void Request_SkillProcess()
        {
            PKS_CZ_SKILL_SKILLPROCESS req = new PKS_CZ_SKILL_SKILLPROCESS();
            req.instance_id = PLAYER.current_character_Id;
            // Sends the actor's current view x and z together with the last input point held in
            // PLAYER.
            req.posX = PLAYER.CurrentActor.View_Pos.x;
            req.posZ = PLAYER.CurrentActor.View_Pos.z;
            req.input_posX = PLAYER.input_point.x;
            req.input_posZ = PLAYER.input_point.z;
            m_protocol.Send(req);
        }
        public static void Request_SkillSyncForward()
        {
            // With no target, nothing is sent.
            if (PLAYER.CurrentActor.TargetActor == null) return;
            PKS_CZ_SKILL_SKILLPROCESS req = new PKS_CZ_SKILL_SKILLPROCESS();
            req.instance_id = PLAYER.current_character_Id;
            req.posX = PLAYER.CurrentActor.View_Pos.x;
            req.posZ = PLAYER.CurrentActor.View_Pos.z;
            req.input_posX = PLAYER.CurrentActor.TargetActor.Pos.x; // 对准目标方向
            // The target's Pos is a Vec2 whose y holds the world z, so that y goes out as
            // input_posZ.
            req.input_posZ = PLAYER.CurrentActor.TargetActor.Pos.y;
            m_protocol.Send(req);
        }
        /// <summary>
        /// 请求拾取ingame
        /// </summary>
        /// <param name="id"></param>
        public static void Request_Collect(int id)
        {
            if (PLAYER.MapTransforming) return;
            PKS_CZ_CHARACTER_COLLECT req = new PKS_CZ_CHARACTER_COLLECT();
            req.TargetId = id;
            m_protocol.Send(req);
        }
        /// <summary>
        /// 宝箱完成请求
        /// </summary>
        /// <param name="id"></param>
        public static void Request_CollectDone(int id)
        {
            PKS_CZ_CHARACTER_GOODS req = new PKS_CZ_CHARACTER_GOODS();
            req.target_instance_id = id;
            m_protocol.Send(req);
        }

        public static void Request_SkillStart()
        {
            PKS_CZ_SKILL_SKILLSTART req = new PKS_CZ_SKILL_SKILLSTART();
            req.skillstart = 1;
            m_protocol.Send(req);
        }

		public static bool Request_EquipSkillSlot(int targetESlot, int targeESkillID)
		{
			PKS_CZ_SKILLBOTTON req = new PKS_CZ_SKILLBOTTON();
            // 1 ~ 3
            req.activebtn = targetESlot;
            // -1 or other 
            req.skillid_btn1 = targeESkillID;
            m_protocol.Send(req);
			// 发送
			return true;
		}
		/// <summary>
		/// 拉怪
		/// </summary>
		/// <param name="target_instance_id"></param>
		public static void Request_Hold(int target_instance_id)
		{
			PKS_CZ_HOLD req = new PKS_CZ_HOLD();
			req.target_instance_id = target_instance_id;
			m_protocol.Send(req);
		}
		/// <summary>
		/// 释放技能
		/// </summary>
		/// <param name="target_instance_id"></param>
		/// <param name="target_type"></param>
		public static void Request_Skill(int target_instance_id, ActorType target_type, int skill_id, float angleX, float angleY, float posX, float posY, List<int> panList = null)
		{
			PKS_CZ_CHARACTER_SKILL req = new PKS_CZ_CHARACTER_SKILL();
			req.target_instance_id = target_instance_id;
			req.target_type = (int)target_type;
            req.skill_id    = skill_id;
            req.angleX      = angleX;
            req.angleY      = angleY;
            req.posX        = posX;
            req.posY        = posY;

            // A null list sends the skill with nothing added to panList; otherwise the entries are
            // copied in order.
            if(panList != null)
            {
                for(int i=0;i<panList.Count;i++)
                {
                    req.panList.Add(panList[i]);
                }
            }
            

			m_protocol.Send(req);
			
		}
        /// <summary>
        /// 发送UI上的技能界面
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <param name="s3"></param>
		public static void Request_PVPSaveSkill(int s1, int s2, int s3)
		{
			PKS_CZ_JJC_SAVE_SKILL req = new PKS_CZ_JJC_SAVE_SKILL();
            // The order s1, s2, s3 is the order the server receives.
            req.Skills.Add(s1);
            req.Skills.Add(s2);
            req.Skills.Add(s3);
			m_protocol.Send(req);
        }

        /// <summary>
        /// 技能升级
        /// </summary>
        /// <param name="skillID"></param>
        public static void Request_SkillUpgrade(int skillID)
        {
            PKS_CZ_SKILLUP req = new PKS_CZ_SKILLUP();
            req.skillid = skillID;
            m_protocol.Send(req);
        }

        public static void Request_SkillBreakThrough(int skillID)
        {
            PKS_CZ_SKILL_BREAKTHROUGH req = new PKS_CZ_SKILL_BREAKTHROUGH();
            req.SkillId = skillID;
            m_protocol.Send(req);
        }
		/// <summary>
		/// 请求传送
		/// </summary>
		/// <param name="target_instance_id"></param>
		public static void Request_Trigger(int target_instance_id)
		{
			// The flag is set before the map-transform check, so it stays set even when that check
			// skips the request.
			PLAYER.isEnterByTrigger = true;
			if (PLAYER.MapTransforming) return;
			
			PKS_CZ_CHARACTER_TRIGGER req = new PKS_CZ_CHARACTER_TRIGGER();
			req.target_instance_id = target_instance_id;
			m_protocol.Send(req);
		}
        /// <summary>
        /// 复活
        /// </summary>
		public static void Revive( ReviveType reviveType)
        {
            PKS_CZ_REVIVE req = new PKS_CZ_REVIVE();
			req.type = (int)reviveType;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 聊天
        /// hardFace：H表示有喇叭，为空表示没有
        /// </summary>
		public static void Chat(string message, int channel, string hudFace, int uid = 0)
		{
			PKS_CZ_CHAT req = new PKS_CZ_CHAT();
			req.content = message;
			req.chatChannel = channel;
            req.hardFace = hudFace;         //H 代表小喇叭
            req.param = uid;				//私聊
			m_protocol.Send(req);
		}
        /// <summary>
        /// 表情
        /// </summary>
        /// <param name="id"></param>
        public static void Emoticon( int id )
        {
            // Needs strictly more than 0.5 s since the last accepted emoticon; earlier calls are
            // dropped without moving the timestamp. After a send at t, a call at t+0.3 is dropped
            // and one at t+0.6 is sent.
            if (DateTime.Now.Subtract(m_datetime_last_emoticon).TotalSeconds > 0.5)
            {
                m_datetime_last_emoticon = DateTime.FromBinary( DateTime.Now.ToBinary() );
                PKS_CZ_EMOTICON req = new PKS_CZ_EMOTICON();
                req.emot_id = id;
                m_protocol.Send(req);
            }
        }
        /// <summary>
        /// 手势
        /// </summary>
        /// <param name="id"></param>
        public static void Pose( int id )
        {
            // The same half-second rule as Emoticon, with a separate timestamp, so a pose and an
            // emoticon can go out together.
            if (DateTime.Now.Subtract(m_datetime_last_pose).TotalSeconds > 0.5)
            {
                m_datetime_last_pose = DateTime.FromBinary( DateTime.Now.ToBinary() );
                PKS_CZ_POSE req = new PKS_CZ_POSE();
                req.pose_id = id;
                m_protocol.Send(req);
            }
        }

        /// <summary>
        /// 佩戴装备
        /// </summary>
        public static bool EquipItem(ulong card_uid)
        {
            // The level limit is checked first, then the gender limit; either failure shows a
            // message and returns false with nothing sent. On success the UI wait opens after
            // sending.
            CardInfo info = PLAYER.GetCardByUID(card_uid);
            // 等级限制
            if (info.levelLimit > PLAYER.CurrentActorInfo.level)
            {
                // The message text follows the required level number.
                UI.FloatingBox(info.levelLimit + TEXT.MESSAGE("ItemLevelLimit"));
                return false;
            }
            // 性别限制
            if (!PLAYER.CurrentActorInfo.CheckGender(PLAYER.CurrentActorInfo.jobID, info.sexLimit))
            {
                UI.MessageBox("ItemSexLimit", null);
                return false;
            }

            Equip(card_uid);
            UI.Wait(true);
            return true;
        }

        public static void Equip(ulong card_uid)
        {
            // Sends with no level or gender check; only EquipItem checks those.
            PKS_CZ_CARD_EQUIP req = new PKS_CZ_CARD_EQUIP();
            req.card_uid = card_uid;
            m_protocol.Send(req);
        }
        /// <summary>
        /// 脱掉装备
        /// </summary>
        /// <param name="card_uid"></param>
        public static void UnEquip(ulong card_uid)
        {
            PKS_CZ_CARD_UNEQUIP req = new PKS_CZ_CARD_UNEQUIP();
            req.card_uid = card_uid;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 道具出售
        /// </summary>
        public static void ItemSell(List<ulong> uid_list)
        {
            PKS_CZ_ITEM_SELL req = new PKS_CZ_ITEM_SELL();
            // Every uid in the list is copied, duplicates included.
            req.Uids.Clear();
            foreach (ulong uid in uid_list)
            {
                req.Uids.Add(uid);
            }
            m_protocol.Send(req);
        }
        /// <summary>
        /// 道具使用
        /// </summary>
        public static void ItemUse(ulong uid, int num = 1, int useType = 0)
        {
            // Only the level limit is checked here, not gender; num defaults to 1 and useType to
            // 0.
            CardInfo info = PLAYER.GetCardByUID(uid);
            // 等级限制
            if (info.levelLimit > PLAYER.CurrentActorInfo.level)
            {
                UI.FloatingBox(info.levelLimit + TEXT.MESSAGE("ItemLevelLimit"));
                return;
            }
            PKS_CZ_ITEM_USE req = new PKS_CZ_ITEM_USE();
            req.Uid = uid;
            req.Num = num;
            req.UseType = useType;
            m_protocol.Send(req);
        }
        /// <summary>
        /// 向服务器完成任务
        /// </summary>
        public static void QuestComplete(int quest_id)
        {
            PKS_CZ_QUEST_COMPLETE req = new PKS_CZ_QUEST_COMPLETE();
            req.quest_id = quest_id;
            m_protocol.Send(req);
        }
    }
}
