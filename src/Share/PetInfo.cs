/*
 * Wraps one pet or mount table row and exposes its columns as properties. On top of the row it
 * keeps the player's ownership state, which Init fills from a server pet record and Reset clears.
 * Whether the pet can be had is judged against the player: OpenTime and IsOpen, the level limit,
 * the Condition column, and CanGet or IsCanIllusion from gold, virtue and material counts. OpenPet
 * and Illusion send requests and keep their callbacks, and ResOpenPet and ResIllusion must then be
 * called with the replies to mark the pet held, run the callback and refresh the pet tree. Static
 * members hold the mount immune level shared by every instance and read its bonus from the
 * PetMountImmune table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataProperty;
using static NET;
using Message.Server.Game.Protocol.ZC;

namespace Share
{
    /// <summary>
    /// A mount or pet-tree pet, backed by its "PetMounts" (or "Pet") row, with what the server says
    /// the player holds of it. The mount strengthen state is shared by all mounts (static).
    /// </summary>
    public class PetInfo : IPetInfo
    {
        /// <summary>
        /// SubType values: NONE 0, PET 1, PIECE 2, RIDE 3. isPiece compares the row's SubType with
        /// PIECE.
        /// </summary>
        public enum TYPE { NONE, PET, PIECE, RIDE }

        /// <summary>
        /// Mount strengthen state kept per class, not per pet; ImmuneNextLevel, IsOver and
        /// ImmuneTimeExt read immuneLevel.
        /// </summary>
        public static int exp;
        public static int propLevel;
        public static int immuneLevel;

        /// <summary>
        /// Callback waiting for the OpenPet reply. Each OpenPet call replaces it, so only the
        /// latest caller is told by ResOpenPet.
        /// </summary>
        private Callback_Request<PKS_ZC_PetBuy> callbackBuy;
        /// <summary>
        /// Callback waiting for the Illusion reply, replaced on every Illusion call and run by
        /// ResIllusion.
        /// </summary>
        private Callback_Request<PKS_ZC_PetHatch> callbackHatch;

        public PetInfo(Data data)
        {
            PetData = data;
        }

        public Data PetData { get; private set; }
        public int ID { get { return PetData.ID; } }
        public int Type_id
        {
            get
            {
                // A "type" of 0 means the row is its own type, so Type_id falls back to ID.
                int typeId = PetData.GetInt("type");
                return typeId == 0 ? ID : typeId;
            }
        }
        public string Name { get { return PetData.GetString("PetName"); } }
        public string AtlasName { get { return PetData.GetString("AtlasName"); } }
        public string IconName { get { return PetData.GetString("IconName"); } }
        public int Quality { get { return PetData.GetInt("Quality"); } }
        public Color QualityColor { get { return COLOR_CARD.GetQualityColor(Quality); } }
        public int SubType { get { return PetData.GetInt("SubType"); } }
        public bool isPiece { get { return SubType == (int)TYPE.PIECE; } }
        public int Position { get { return PetData.GetInt("Position"); } }
        public int Order { get { return PetData.GetInt("Order"); } }
        public int LevelLimit { get { return PetData.GetInt("LevelLimit"); } }
        public int Score { get { return PetData.GetInt("Score"); } }
        public int StarCount { get { return PetData.GetInt("Star"); } }
        public int CoinNum { get { return PetData.GetInt("Coin"); } }
        public int ImmuneTime { get { return PetData.GetInt("ImmuneTime"); } }
        public bool IsUnique { get { return PetData.GetInt("Unique") == 1; } }
        public IPetNode PetNode { get; set; }

        /// <summary>
        /// Ownership fields come from the server, not from the row: Init sets them and Reset zeroes
        /// them.
        /// </summary>
        public bool IsHave { get; set; }
        public ulong Pet_uid { get; set; }
        public int Instance_id { get; set; }
        public int IsEquip { get; set; }
        public int IsExist { get; set; }
        public int Level { get; set; }

        /// <summary>Open from the row's "OpenTime" (yyyy-MM-dd HH:mm:ss); no time means always open.</summary>
        public TimeSpan OpenTime
        {
            get
            {
                DateTime open;
                // An empty or unparsable OpenTime gives TimeSpan.Zero, which IsOpen treats as
                // open. Otherwise the result is the time left until opening, measured from the
                // synced server time, and it is negative once that time has passed.
                if (!DateTime.TryParse(PetData.GetString("OpenTime"), out open))
                    return TimeSpan.Zero;
                return open - Singleton<RefreshTimer>.inst.GetSyncTime();
            }
        }
        public bool IsOpen { get { return OpenTime.TotalSeconds <= 0; } }

        /// <summary>"Condition" is "key|value": 1 VIP level, 2 camp leader, other keys a currency or item and its count.</summary>
        public KeyValuePair<int, int> ConditionKVP
        {
            get
            {
                // Split always returns at least one element, so cond[0] exists, and a missing
                // value part gives 0. Example: "1|5" becomes (1, 5).
                string[] cond = PetData.GetString("Condition").Split('|');
                return new KeyValuePair<int, int>(ZALVEROUtil.ToInt(cond[0]), cond.Length > 1 ? ZALVEROUtil.ToInt(cond[1]) : 0);
            }
        }
        public bool LevelCondition { get { return PLAYER.CurrentActorInfo.level >= LevelLimit; } }
        public bool OtherCondition
        {
            get
            {
                KeyValuePair<int, int> kvp = ConditionKVP;
                switch (kvp.Key)
                {
                    case 0: return true;
                    // A VIP condition fails while VIPData is null; otherwise the VIP row ID must
                    // reach the value.
                    case 1: return PLAYER.CurrentActorInfo.VIPData != null && PLAYER.CurrentActorInfo.VIPData.ID >= kvp.Value;
                    case 2: return CampManager.IsCampLeader;
                    default:
                        // Keys below 100 index PLAYER.Currrencise and larger keys are item ids.
                        // Example: "5|300" needs 300 of currency 5, while "105|3" needs three of
                        // item 105.
                        if (kvp.Key < 100)
                            return PLAYER.Currrencise[kvp.Key] >= kvp.Value;
                        return PLAYER.GetItemNum(kvp.Key) >= kvp.Value;
                }
            }
        }

        public List<INeedMaterial> GetMaterailList()
        {
            List<INeedMaterial> list = new List<INeedMaterial>();
            // Material1..3 pair with Num1..3. A zero material id skips only that slot, so the list
            // can hold zero to three entries.
            for (int i = 1; i <= 3; i++)
            {
                int id = PetData.GetInt("Material" + i);
                if (id != 0)
                    list.Add(new NeedMaterial(PetData.GetInt("Num" + i), PLAYER.GetMaterial(id)));
            }
            return list;
        }
        public INeedMaterial IllusionMaterail
        {
            get { return new NeedMaterial(PetData.GetInt("IllusionNum"), PLAYER.GetMaterial(PetData.GetInt("IllusionMaterial"))); }
        }
        /// <summary>Key: the virtue held (currency 6); Value: the virtue this pet needs.</summary>
        public KeyValuePair<int, int> GetVirtueValue()
        {
            return new KeyValuePair<int, int>(PLAYER.Currrencise[6], PetData.GetInt("VirtueValue"));
        }
        public bool CanGet
        {
            get
            {
                // Each check can reject on its own: already held, level below LevelLimit, gold
                // below Coin, then virtue, then every material count.
                if (IsHave || PLAYER.CurrentActorInfo.level < LevelLimit || PLAYER.Currrencise[CurrenciesType.GOLD] < CoinNum)
                    return false;
                KeyValuePair<int, int> virtue = GetVirtueValue();
                if (virtue.Key < virtue.Value)
                    return false;
                foreach (INeedMaterial mat in GetMaterailList())
                    if (mat.CurrentCount < mat.NeedCount)
                        return false;
                return true;
            }
        }
        public bool IsCanIllusion
        {
            get
            {
                // Illusion needs a pet not yet held, a nonzero IllusionMaterial and a PetNode that
                // already holds a pet.
                if (IsHave || PetData.GetInt("IllusionMaterial") == 0 || PetNode == null || !PetNode.IsHasPet)
                    return false;
                INeedMaterial mat = IllusionMaterail;
                return mat.CurrentCount >= mat.NeedCount;
            }
        }

        public void Init(PKS_ZC_MOUNT_PET pet)
        {
            IsHave = true;
            Level = pet.Level;
            // EquipIndex -1 means not equipped. Any other slot index is kept only as 1, so which
            // slot it was is lost.
            IsEquip = pet.EquipIndex == -1 ? 0 : 1;
            Pet_uid = pet.Uid;
            Instance_id = pet.InstanceId;
            IsExist = pet.IsExist;
        }
        /// <summary>
        /// Returns the ownership state to "not held" while keeping the row.
        /// </summary>
        public void Reset()
        {
            IsHave = false;
            Pet_uid = 0;
            Instance_id = 0;
            IsEquip = 0;
            IsExist = 0;
            Level = 0;
        }

        /// <summary>
        /// Only PLAYER.curPetInfo changes locally; ownership is left to the server's reply.
        /// </summary>
        public void Activate()
        {
            PLAYER.curPetInfo = this;
            NET.GAME_REQ.Request_ActivateMounts(ID);
        }
        public void OpenPet(Callback_Request<PKS_ZC_PetBuy> callback = null)
        {
            PLAYER.curPetInfo = this;
            NET.GAME_REQ.Request_OpenPet(ID);
            // The callback is stored after the request is sent and waits for ResOpenPet.
            callbackBuy = callback;
        }
        public void ResOpenPet(PKS_ZC_PetBuy msg)
        {
            // IsHave changes only on SUCCESS. The callback and PetTree.Refresh run for every
            // result, so callers also see failures.
            if (msg.result == PKS_ZC_PetBuy.RESULT.SUCCESS)
                IsHave = true;
            if (callbackBuy != null)
                callbackBuy(msg);
            PetTree.Refresh();
        }
        public void Illusion(Callback_Request<PKS_ZC_PetHatch> callback = null)
        {
            PLAYER.curPetInfo = this;
            NET.GAME_REQ.Request_IllusionPet(ID);
            callbackHatch = callback;
        }
        public void ResIllusion(PKS_ZC_PetHatch msg)
        {
            // Same flow as ResOpenPet: held only on SUCCESS, while the callback and refresh always
            // run.
            if (msg.result == PKS_ZC_PetHatch.RESULT.SUCCESS)
                IsHave = true;
            if (callbackHatch != null)
                callbackHatch(msg);
            PetTree.Refresh();
        }

        public static int ImmuneNextLevel()
        {
            return immuneLevel + 1;
        }
        public static bool IsOver
        {
            // True when the PetMountImmune table has no row for immuneLevel + 1, meaning no higher
            // level exists.
            get { return DataListManager.inst.GetData("PetMountImmune", ImmuneNextLevel()) == null; }
        }
        /// <summary>Extra immune seconds that the mount strengthen (immune) level gives every mount.</summary>
        public static int ImmuneTimeExt()
        {
            // Level 0 reads no row and gives 0 extra seconds. Example: at immuneLevel 3 the bonus
            // is the ImmuneTime of row 3, and 0 if that row is missing.
            Data data = immuneLevel > 0 ? DataListManager.inst.GetData("PetMountImmune", immuneLevel) : null;
            return data == null ? 0 : data.GetInt("ImmuneTime");
        }
        public static void SetupMountHeightConfig()
        {
        }
    }
}
