// Stand-in for the game server's skills, titles, emotes, revive, combat (the field's and a dungeon's one monster, its exp, the dungeon won at its death and the level-ups; a player killed by another in the field), battle power and job change: the answers
// that keep state between requests or name the player. Rows mirror Resources/XML/Server (Skill, Title, Job, Monster, exp).
using System;
using System.Collections.Generic;
using Message.Server.Barrack.Protocol.Client;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class WorldArea
    {
        const int Empty = 1000;
        static readonly int[] FirstSkills = { 1101, 1102, 1103, Empty, Empty, Empty };

        readonly Action<object> send;
        readonly Func<int> instanceId;
        readonly Func<PKS_ZC_CHARACTER_INFO> myInfo;
        readonly Func<int, PKS_ZC_ENTER_ZONE> enterZone;
        readonly Action<string> setJob;
        readonly Func<PKS_BC_CHARACTER_INFO> me;
        readonly Func<bool> cleared; // a dungeon's last monster killed: true where another wave comes
        readonly int[] slots = (int[])FirstSkills.Clone();
        readonly Dictionary<int, int> levels = new Dictionary<int, int>();
        public Func<int, int, bool> Earn = (coin, n) => true;   // gold and diamonds, held by ItemsArea
        public Action<int> Killed;   // a monster killed, in the zone given (the journal's task, WelfareArea.Done; the kill quests, QuestArea.Killed)
        readonly HashSet<int> titles = new HashSet<int> { 1 };
        int worn = -1, zone, channel, power = 1000, poringHp, hp = World.MaxHp, poring = Poring; // poring: its instance id, one more for each wave of the tower
        // The players in the world by instance id, for the field's player kills (all sessions answer under one lock).
        static readonly Dictionary<int, WorldArea> Players = new Dictionary<int, WorldArea>();
        bool loaded, killed;
        public void SignedIn() => loaded = false;   // a new sign-in: the character's own data is pushed again
        const int Field = 4, Poring = 90001, PoringExp = 10, Exp = 4, Town = 2, Crate = 7201;
        const int BossMap = 3, OrcWarlord = 2003; // the world boss's dungeon is on its map: its one monster is the boss

        public WorldArea(Action<object> send, Func<int> instanceId, Func<int, PKS_ZC_ENTER_ZONE> enterZone, Action<string> setJob, Func<PKS_BC_CHARACTER_INFO> me, Func<bool> cleared)
        {
            this.send = m => send(Wire.Fill(m)); this.instanceId = instanceId; this.enterZone = enterZone; myInfo = () => enterZone(Town).myself.info; this.setJob = setJob; this.me = me; this.cleared = cleared;
        }

        PKS_ZC_SKILL_LIST SkillList()
        {
            return new PKS_ZC_SKILL_LIST { SkillId1 = slots[0], SkillId2 = slots[1], SkillId3 = slots[2], SkillId4 = slots[3], SkillId5 = slots[4], SkillId6 = slots[5] };
        }

        // The skills held with their levels (the world entry's list): those in the slots, then every other one raised.
        public List<PKS_ZC_SKILL_EW> Skills()
        {
            var held = new List<PKS_ZC_SKILL_EW>();
            foreach (int id in slots) if (id != Empty) held.Add(new PKS_ZC_SKILL_EW { Id = id, Level = levels.TryGetValue(id, out int lv) ? lv : 1 });
            foreach (var l in levels) if (Array.IndexOf(slots, l.Key) < 0) held.Add(new PKS_ZC_SKILL_EW { Id = l.Key, Level = l.Value });
            return held;
        }

        public int Title => worn;   // the title worn (the zone entry's TitleId)

        PKS_ZC_UPDATE_TITLE Worn(int id)
        {
            return new PKS_ZC_UPDATE_TITLE { Titles = new PKS_ZC_TITLE_INFO { Id = id, EquipIndex = id == worn ? 0 : -1 }, CoverId = worn };
        }

        PKS_ZC_DAMAGE Hurt(int damage)
        {
            poringHp = Math.Max(0, poringHp - damage);
            killed = poringHp == 0;
            return new PKS_ZC_DAMAGE { target_id = poring, damage = damage, is_hit = true, hp_result = poringHp, type = poringHp > 0 ? PKS_ZC_DAMAGE.RESULT_TYPE.NONE : PKS_ZC_DAMAGE.RESULT_TYPE.DEAD };
        }

        // The kill's exp (Monster EXP).
        void Reward()
        {
            if (!killed) return;
            killed = false;
            Killed?.Invoke(zone);
            bool wave = zone != Field && cleared(); // the dungeon's one monster was its last, or its wave's: the next one comes
            var r = new PKS_ZC_REWARD { OwnerId = instanceId(), TargetId = poring };
            r.RewardId.Add(Exp); r.RewardNum.Add(PoringExp);
            send(r);
            if (wave) { poring++; Spawn(); }
            Gain(PoringExp);
        }

        // Exp earned (a kill's, a dungeon result's) and, once the total reaches the level's end (exp "player": 100·N²), the level-up.
        public void Gain(int exp)
        {
            var c = me();
            c.exp += exp;
            var coins = new PKS_ZC_Currencies();
            coins.Currencies.Add(new PKS_ZC_Coin { CoinNum = Exp, Count = c.exp });
            int lv = Math.Max(1, c.level);
            while (lv < 30 && c.exp >= 100 * lv * lv) lv++;
            if (lv == Math.Max(1, c.level)) { send(coins); send(Natures()); return; } // the natures' update redraws the exp bar (the currencies only store it)
            c.level = lv;
            int id = instanceId();
            send(new PKS_ZC_LEVELUP { instance_id = id, info = myInfo(), stat = new PKS_ZC_CHARACTER_STAT { instance_id = id }, nature = new PKS_ZC_NATURELIST { InstanceId = id }, currencies = coins });
        }

        PKS_ZC_NATURELIST Natures()
        {
            var n = new PKS_ZC_NATURELIST { InstanceId = instanceId() };
            n.list.Add(new PKS_ZC_NATURE { key = 1, value = World.MaxHp }); // Max HP (an empty list is dropped)
            return n;
        }

        // A hit on another player in the field: at 0 hp each side is told of the kill.
        void HitPlayer(WorldArea foe, PKS_ZC_CHARACTER_ATTACK hit)
        {
            foe.hp = Math.Max(0, foe.hp - 10);
            SocialArea.Hp(foe.me().uid, foe.hp);
            hit.damage_list.Add(new PKS_ZC_DAMAGE { target_id = foe.instanceId(), damage = 10, is_hit = true, hp_result = foe.hp, type = foe.hp > 0 ? PKS_ZC_DAMAGE.RESULT_TYPE.NONE : PKS_ZC_DAMAGE.RESULT_TYPE.DEAD });
            if (foe.hp > 0) return;
            try { foe.send(new PKS_ZC_PVP_DEAD { killerName = me().charName }); }
            catch (Exception) { Players.Remove(foe.instanceId()); }
            send(new PKS_ZC_PVP_KILL { deadName = foe.me().charName });
        }

        // The zone's one Poring, a step ahead of the entry point, where the player faces (angle 0).
        void Spawn()
        {
            poringHp = 100;
            Monsters();
        }

        // The zone's monster as it stands, if alive: at its spawn, and again after a reconnect (whose client cleared its actors).
        public void Monsters()
        {
            if (poringHp == 0) return;
            float x = myInfo().posX - 1, y = myInfo().posY + 1;
            var mon = new PKS_ZC_MONSTER_INFOList();
            mon.monster_list.Add(new PKS_ZC_MONSTER_SIMPLE_INFO
            {
                monsterInfo = new PKS_ZC_MONSTER_INFO { instance_id = poring, type_id = zone == BossMap ? OrcWarlord : 2001, hp = poringHp, hp_max = 100, pos = new PKS_ZC_VEC2 { x = x, y = y } },
                moveInfo = new PKS_ZC_MONSTER_SIMPLE_INFO.MOVE_INFO { destX = x, destY = y, speedScale = 1 },
            });
            send(mon);
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            Players[instanceId()] = this;
            if (!loaded)
            {
                // Pushed once after the zone entry, as the character's own data.
                loaded = true;
                send(SkillList());
                var list = new PKS_ZC_TITLE_LIST();
                foreach (int t in titles) list.Titles.Add(new PKS_ZC_TITLE_INFO { Id = t, EquipIndex = t == worn ? 0 : -1 });
                send(list);
                send(new PKS_ZC_POWER { Power = power });
            }
            switch (req)
            {
                case PKS_CZ_MAP_LOADING_DONE m:
                    // The field's spawn stream: one Poring. Other areas answer the rest.
                    zone = m.mapId;
                    channel = m.channel;
                    hp = World.MaxHp;
                    if (zone == Town) // a supply crate by the town's square (Goods SupplyCrate), back on each visit
                    {
                        var crate = new PKS_ZC_NPC_INFOList();
                        crate.goods_list.Add(new PKS_ZC_GOODS_INFO { InstanceId = Crate, Name = "SupplyCrate", X = 0, Y = 10 });
                        send(crate);
                    }
                    poringHp = 0;
                    poring = Poring;
                    if (zone == Field) Spawn();
                    return false;
                case PKS_CZ_ZONE_CHANGECHANNEL m: // the same zone again, on the channel chosen (each zone has two); the one he is on: nothing to do
                    send(new PKS_ZC_CHANGECHANNEL());
                    if (m.channel == channel) return true;
                    channel = m.channel; // he is on it from now: a second ask before the load is nothing to do
                    var again = enterZone(zone);
                    again.channel = again.myself.info.channel = m.channel;
                    send(again);
                    return true;
                case PKS_CZ_REFRESH_MONSTER _: // a dungeon's monsters, asked for once the player stands in it
                    Spawn();
                    return true;
                case PKS_CZ_CHARACTER_COLLECT m when m.TargetId == Crate && zone == Town:
                    var taken = new PKS_ZC_INSTANCES_REMOVE();
                    taken.instanceList.Add(Crate);
                    send(taken);
                    return true;
                case PKS_CZ_SKILLBOTTON m:
                    if (m.activebtn < 1 || m.activebtn > slots.Length) return true;
                    int at = Array.IndexOf(slots, m.skillid_btn1);
                    if (at >= 0 && m.skillid_btn1 != Empty) slots[at] = Empty;
                    slots[m.activebtn - 1] = m.skillid_btn1;
                    send(SkillList());
                    return true;
                case PKS_CZ_SKILLUP m:
                    int lv = (levels.TryGetValue(m.skillid, out int had) ? had : 1) + 1;
                    bool ok = lv <= 10 && Earn(3, -100 * lv);   // SkillCost: 100 gold a level reached
                    if (ok) levels[m.skillid] = lv;
                    send(new PKS_ZC_SKILLUP { skillid = m.skillid, skilllevel = ok ? lv : lv - 1, Result = ok ? PKS_ZC_SKILLUP.RESULT.SUCCESS : PKS_ZC_SKILLUP.RESULT.FAILED });
                    if (ok) send(new PKS_ZC_POWER { Power = power += 10 });
                    return true;
                case PKS_CZ_SKILL_BREAKTHROUGH m:
                    bool max = levels.TryGetValue(m.SkillId, out int l) && l >= 10;
                    send(new PKS_ZC_SKILL_BREAKTHROUGH { SkillId = m.SkillId, NextId = m.SkillId, Result = max ? PKS_ZC_SKILL_BREAKTHROUGH.RESULT.SUCCESS : PKS_ZC_SKILL_BREAKTHROUGH.RESULT.FAILED });
                    return true;
                case PKS_CZ_EQUIP_TITLE m:
                    if (m.TitleId != -1 && !titles.Contains(m.TitleId)) { send(new PKS_ZC_EQUIP_TITLE_FAILED { result = 1 }); return true; }
                    int old = worn;
                    worn = m.TitleId;
                    send(Worn(m.TitleId != -1 ? m.TitleId : old));
                    return true;
                case PKS_CZ_JJC_SAVE_SKILL m:
                    var pvp = new PKS_ZC_JJC_SKILL();
                    pvp.Skills.AddRange(m.Skills);
                    send(pvp);
                    return true;
                case PKS_CZ_CHANGE_NAME m:
                    me().charName = m.name;
                    send(new PKS_ZC_CHANGE_NAME { result = 1, name = m.name });
                    return true;
                case PKS_CZ_EMOTICON m:
                    send(new PKS_ZC_EMOTICON { character_instance_id = instanceId(), emot_id = m.emot_id });
                    return true;
                case PKS_CZ_POSE m:
                    send(new PKS_ZC_POSE { character_instance_id = instanceId(), pose_id = m.pose_id });
                    return true;
                case PKS_CZ_REVIVE m:
                    var info = myInfo();
                    hp = World.MaxHp;
                    SocialArea.Hp(me().uid, hp);
                    send(new PKS_ZC_REVIVE { result = 0, instance_id = instanceId(), revivePosX = info.posX, revivePosY = info.posY });
                    return true;
                case PKS_CZ_CHARACTER_SKILL m:
                    var cast = new PKS_ZC_CHARACTER_SKILL { attacker_id = instanceId(), skill_id = m.skill_id, angleX = m.angleX, angleY = m.angleY, type = PKS_ZC_CHARACTER_SKILL.RESULT_TYPE.SUCCESS };
                    if (poringHp > 0) cast.damage_list.Add(Hurt(30));
                    send(cast);
                    Reward();
                    return true;
                case PKS_CZ_CHARACTER_ATTACK m:
                    var hit = new PKS_ZC_CHARACTER_ATTACK { attacker_id = instanceId(), attack_speed = 100 };
                    if (m.target_instance_id == poring && poringHp > 0) hit.damage_list.Add(Hurt(10));
                    else if (zone == Field && Players.TryGetValue(m.target_instance_id, out var foe) && foe != this && foe.zone == Field && foe.hp > 0) HitPlayer(foe, hit);
                    send(hit);
                    Reward();
                    return true;
                case PKS_CC_CHANGEJOB m:
                    send(new PKS_CC_CHANGEJOB { job = m.job, sex = m.sex, result = PKS_CC_CHANGEJOB.ResultType.Success });
                    setJob(m.job);
                    var changed = myInfo();
                    changed.jobID = m.job;
                    send(new PKS_ZC_CHARACTER_CHANGEJOB { info = changed, stat = new PKS_ZC_CHARACTER_STAT { instance_id = changed.id }, nature = new PKS_ZC_NATURELIST { InstanceId = changed.id } });
                    return true;
            }
            return false;
        }
    }
}
