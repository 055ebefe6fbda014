// Stand-in for the game's zone server: world and zone entry, the players of one zone and channel shown to each other, and for every other request the reply the client registered for it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Message.Server.Barrack.Protocol.Client;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class Zone : Session
    {
        // Requests whose reply has another name than PKS_ZC_<same>.
        static readonly Dictionary<string, string> Renamed = new Dictionary<string, string>
        {
            { "PKS_CZ_EXCHANGE", "PKS_ZC_EXCHANGERESULTLIST" },
            { "PKS_CZ_FAMILY_INFO", "PKS_ZC_FAMILY_LIST" },
        };

        Account account;
        PKS_BC_CHARACTER_INFO character;
        int instanceId;

        public Zone(TcpClient c, World w) : base(c, w, "zone") { }

        QuestArea quests;
        QuestArea Quests => quests ??= new QuestArea(Send, EnterZone, () => World.StartZone) { Earned = n => world?.Gain(n), Earn = (coin, n) => items?.Earn(coin, n) ?? false, Won = () => welfare?.Done(WelfareArea.DungeonQuest), Dealt = () => pets?.Deal() ?? 0 };
        ItemsArea Items => items ??= new ItemsArea(Send, () => instanceId, () => character?.level ?? 0);
        WorldArea world;
        WelfareArea welfare;
        PetArea pets;
        FamilyArea family;
        ItemsArea items;
        SocialArea social;
        StaminaArea stamina;

        Zone owner;   // after a reconnect: the zone the character entered with, which answers for this connection
        int at, atChannel;   // the zone and channel whose map the character has loaded (0: none), where the players there see him
        int dropped, droppedChannel;   // where he was when his connection closed, where a reconnect puts him again (if the old one is not yet seen closed: where he is)

        protected override void Handle(uint id, object req)
        {
            if (owner != null) { owner.Handle(id, req); return; }
            if (req is PKS_CZ_ENTER_WORLD entry && character == null) { EnterWorld(entry); return; }   // a new connection's: before its areas answer
            if (character != null && req is PKS_CZ_MAP_LOADING_DONE loaded) { pets?.At = null; Arrive(loaded.mapId, loaded.channel); }   // a map loaded puts him where he came in
            if (character != null && req is PKS_CZ_REVIVE) pets?.At = null;   // a revive puts him at his character's point, as a map load does
            if (character != null && req is PKS_CZ_CHARACTER_MOVE step) ToNear(new PKS_ZC_FieldObject_MOVE { instance_id = instanceId, position = Stood(), destination = new PKS_ZC_VEC2 { x = step.x, y = step.y }, speed_scale = 1 });   // the players there see him walk from where he stood (PetArea keeps the point)
            if (character != null && req is PKS_CZ_DUNGEON_RAIDS raid && Quests.Refused(raid)) return; // a sweep refused costs no stamina
            if (character != null && req is PKS_CZ_CHANGE_NAME rename && World.NameTaken(rename.name)) { Send(new PKS_ZC_CHANGE_NAME { result = -2, name = rename.name }); return; }   // a name held, refused as the barrack's creation does
            if (character != null && (stamina ??= new StaminaArea(Send, (coin, n) => items?.Earn(coin, n) ?? false)).Handle(req)) return;
            if (character != null && Quests.Handle(req)) return;
            if (character != null && (world ??= new WorldArea(m => { Send(m); Shown(m); }, () => instanceId, EnterZone, j => character.jobID = j, () => character, () => Quests.Cleared()) { Earn = (coin, n) => items?.Earn(coin, n) ?? false, Killed = z => { welfare?.Done(WelfareArea.HuntQuest); Quests.Killed(z); } }).Handle(req)) return;
            if (character != null && (welfare ??= new WelfareArea(Send, () => character, World, (coin, n) => items?.Earn(coin, n) ?? false) { Earned = n => world?.Gain(n), Turn = g => items?.Turn(g) ?? false, Vip = () => items?.VipLevel() ?? 0 }).Handle(req)) return;
            if (character != null && (pets ??= new PetArea(Send, () => Math.Max(1, character.level), () => EnterZone(World.StartZone).myself.info, (coin, n) => items?.Earn(coin, n) ?? false)).Handle(req)) return;
            if (!(req is PKS_CZ_ENTER_WORLD) && Items.Handle(req)) return;   // the world entry's recharge state goes from EnterWorld
            if (character != null && (family ??= new FamilyArea(Send, () => character, EnterZone, () => World.StartZone) { Pay = (coin, n) => items?.Earn(coin, n) ?? false, Earned = n => world?.Gain(n) }).Handle(req)) return;
            if (character != null && (social ??= new SocialArea(Send, World, () => character)).Handle(req)) return;
            switch (req)
            {
                case PKS_CZ_ENTER_WORLD m: EnterWorld(m); return;
                case PKS_CZ_OFFLINE_LOGIN m:
                    if (World.Tokens.TryGetValue(m.token, out account)) character = account.Characters.Find(c => c.uid == m.uid);
                    if (character == null) break;
                    instanceId = character.uid;
                    // The character never left: the areas it entered with answer on this connection.
                    World.LeftAt.Remove(character.uid);
                    // The client cleared its actors for it: the players near and the zone's monster are sent again, as at a map entry.
                    if (World.Zones.TryGetValue(character.uid, out var held) && held != this) { owner = held; held.Via = this; held.Arrive(held.at == 0 ? held.dropped : held.at, held.at == 0 ? held.droppedChannel : held.atChannel); held.world?.Monsters(); }
                    else World.Zones[character.uid] = this;
                    NoticeArea.Join(character.uid, Send);
                    break;
                case PKS_CZ_SAVE_GUIDE m: if (character != null) World.Guides[character.uid] = m.GuideId; return;
                case PKS_CZ_MOVE_ZONE m: if (character != null) Send(EnterZone(m.zone_id)); return;
                case PKS_CZ_BACK_TO_BARRACK _:
                    var back = (PKS_ZC_BACK_TO_BARRACK)Wire.New(typeof(PKS_ZC_BACK_TO_BARRACK));
                    if (account != null) { back.token = World.NextToken++; World.Tokens[back.token] = account; }
                    Leave();
                    Send(back);
                    return;
            }
            string name = req.GetType().Name;
            if (name.StartsWith("PKS_CC_") || name.StartsWith("PKS_ZC_") || Wire.IdOf(req.GetType()) == 0x20000263 || Wire.IdOf(req.GetType()) == 0x80000888)
            {
                Type echo = Wire.Types[id].Find(t => t != req.GetType() && !t.Name.StartsWith("PKS_CZ_")) ?? req.GetType();
                Reply(req, echo);
                return;
            }
            if (!Renamed.TryGetValue(name, out string replyName)) replyName = name.Replace("PKS_CZ_", "PKS_ZC_");
            if (Wire.ByName.TryGetValue(replyName, out Type reply)) Reply(req, reply);
            else Log("   (no answer)");
        }

        // A connection closed while it carried the character in the world: it left then.
        protected override void Closed()
        {
            var o = owner ?? this;
            if (o.character != null && (o.Via ?? o) == this) { World.LeftAt[o.character.uid] = DateTime.Now; o.dropped = o.at; o.droppedChannel = o.atChannel; o.Leave(); o.social?.Offline(); }
        }

        // The other characters whose loaded map is the same zone and channel.
        List<Zone> Near() => at == 0 ? new List<Zone>() : World.Zones.Values.Distinct().Where(z => z != this && z.character != null && z.at == at && z.atChannel == atChannel).ToList();

        void ToNear(object m)
        {
            foreach (var z in Near()) try { z.Send(m); } catch (Exception) { }   // a connection gone meanwhile
        }

        // The character as the others there see him come in.
        PKS_ZC_CHARACTER_ENTERList Seen()
        {
            var s = (PKS_ZC_CHAR_SIMPLE_INFO)Wire.New(typeof(PKS_ZC_CHAR_SIMPLE_INFO));
            Wire.CopySameNames(EnterZone(at).myself.info, s);
            var stood = Stood();
            s.posX = stood.x; s.posY = stood.y;
            s.hp = s.maxHp = World.MaxHp;
            var list = new PKS_ZC_CHARACTER_ENTERList();
            list.character_list.Add(s);
            return list;
        }

        // Where he last stood: the end of his last walk in the map loaded, else where he came in.
        PKS_ZC_VEC2 Stood() => new PKS_ZC_VEC2 { x = pets?.At?.x ?? World.StartX, y = pets?.At?.y ?? World.StartY };

        // His map loaded: he and the players there see each other.
        void Arrive(int zone, int channel)
        {
            Leave();
            at = zone; atChannel = channel;
            ToNear(Seen());
            foreach (var z in Near()) Send(z.Seen());
        }

        void Leave()
        {
            var gone = new PKS_ZC_CHARACTER_LEAVE();
            gone.instance_id_list.Add(instanceId);
            ToNear(gone);
            at = 0;
        }

        // What the players there see him do: a hit on one of them, his revive.
        void Shown(object m)
        {
            if (m is PKS_ZC_REVIVE || m is PKS_ZC_CHARACTER_ATTACK hit && hit.damage_list.Exists(d => World.Zones.ContainsKey(d.target_id))) ToNear(m);
        }

        void Reply(object req, Type type)
        {
            object r = Wire.New(type);
            Wire.CopySameNames(req, r);
            Send(r);
        }

        // A character kept from an earlier sign-in: the areas it entered with answer on this connection and push their first data again; the older
        // connection is told. The recharge state goes once, after the world entry (the zone entry's currencies update its packs).
        void EnterWorld(PKS_CZ_ENTER_WORLD m)
        {
            if (World.Zones.TryGetValue(m.character_uid, out var kept) && kept != this && World.Tokens.TryGetValue(m.CAPTCHA, out var a) && a.Characters.Exists(c => c.uid == m.character_uid))
            {
                try { (kept.Via as Zone ?? kept).Send(new PKS_ZC_AnotherSiteLogin()); } catch (Exception) { }
                owner = kept; kept.Via = this;
                kept.quests?.SignedIn(); kept.world?.SignedIn(); kept.welfare?.SignedIn(); kept.pets?.SignedIn(); kept.family?.SignedIn(); kept.items.SignedIn();
                kept.EnterWorld(m); return;
            }
            var w = (PKS_ZC_ENTER_WORLD)Wire.New(typeof(PKS_ZC_ENTER_WORLD));
            w.character_uid = m.character_uid;
            World.Tokens.TryGetValue(m.CAPTCHA, out account);
            if (account == null || (character = account.Characters.Find(c => c.uid == m.character_uid)) == null)
            {
                w.result = PKS_ZC_ENTER_WORLD.RESULT.FAIL_NO_CHARACTER;
                Send(w);
                return;
            }
            instanceId = character.uid;
            NoticeArea.Join(character.uid, Send);
            World.Zones[character.uid] = this;
            if (world != null) w.Skill.AddRange(world.Skills());
            Send(w);
            Items.Handle(m);
            Quests.Handle(m);
            Send(new PKS_ZC_GUIDE_INFO { GuideId = World.Guides.TryGetValue(character.uid, out int guide) ? guide : 0 });
            Send(EnterZone(World.StartZone));
        }

        PKS_ZC_ENTER_ZONE EnterZone(int zoneId)
        {
            var z = (PKS_ZC_ENTER_ZONE)Wire.New(typeof(PKS_ZC_ENTER_ZONE));
            z.zoneID = zoneId; z.channel = 1; z.totalchannel = 2;
            var info = z.myself.info;
            if (World.Looks.TryGetValue(character.uid, out var look)) Wire.CopySameNames(look, info);
            info.uid = character.uid; info.id = instanceId; info.name = character.charName; info.jobID = character.jobID;
            info.level = Math.Max(1, character.level); info.zoneID = zoneId; info.channel = 1;
            info.camp = FamilyArea.CampOf(character.uid);
            info.Totem1 = FamilyArea.Totem(character.uid, 1); info.Totem2 = FamilyArea.Totem(character.uid, 2); info.Totem3 = FamilyArea.Totem(character.uid, 3); info.Totem4 = FamilyArea.Totem(character.uid, 4);
            info.TitleId = world?.Title ?? -1; info.dummyMount = pets?.Ridden ?? 0;
            info.dummyHeadTop = Items.Worn(6); info.dummyHeadMiddle = Items.Worn(7); info.dummyHeadBottom = Items.Worn(8);
            info.posX = World.StartX; info.posY = World.StartY;
            z.myself.currencies.Currencies.Add(new PKS_ZC_Coin { CoinNum = 4, Count = character.exp }); // the exp toward the level (CurrenciesType.Exp)
            z.myself.stat.instance_id = instanceId;
            z.myself.nature.InstanceId = instanceId;
            // Max HP and HP under the nature keys 1 and 32 (NET_GameRes_ZoneActors.cs GetCharNature).
            foreach (int key in new[] { 1, 32 }) z.myself.nature.list.Add(new PKS_ZC_NATURE { key = key, value = World.MaxHp });
            return z;
        }
    }
}
