// The PLAYER members of the pet, mount and monster card jobs.
using System;
using System.Collections.Generic;
using System.Linq;
using Message.Server.Game.Protocol.ZC;

public static partial class PLAYER
{
    /// <summary>Pets and pieces from the zone entry's pet list; the equipped ones go to EquipPetList.</summary>
    public static void InitPetList(PKS_ZC_PET_LIST msg)
    {
        m_pet_list.Clear();
        pet_piece_list.Clear();
        UpdatePetList(msg.Pets, msg.Pieces);
    }

    /// <summary>Adds or refreshes pets by uid and pieces by type id, then sorts and rebuilds EquipPetList.</summary>
    public static void UpdatePetList(List<PKS_ZC_PET> pets, List<PKS_ZC_PET> pieces)
    {
        foreach (PKS_ZC_PET msg in pets)
        {
            PetInfoNew pet = GetPetByUid(msg.Uid);
            if (pet == null)
                m_pet_list.Add(new PetInfoNew(msg));
            else
                pet.Bind(msg);
        }
        foreach (PKS_ZC_PET msg in pieces)
        {
            PetInfoNew piece = pet_piece_list.FirstOrDefault(p => p.Id == msg.TypeId);
            if (piece == null)
                pet_piece_list.Add(new PetInfoNew(msg));
            else
                piece.Bind(msg);
        }
        pet_piece_list.RemoveAll(p => p.PieceCount <= 0);
        RefreshPetLists();
    }

    public static void RemovePets(List<ulong> uids)
    {
        m_pet_list.RemoveAll(p => uids.Contains(p.Uid));
        RefreshPetLists();
    }

    public static void RefreshPetLists()
    {
        m_pet_list.Sort(OrderByEquip);
        pet_piece_list.Sort(OrderByPiect);
        EquipPetList = m_pet_list.Where(p => p.IsEquip).OrderBy(p => p.EquipIndex).ToList();
        RedEventManager.RedEventInfo info;
        if (Singleton<RedEventManager>.inst.EventDic.TryGetValue(RedEventManager.EventType.PetUpdate, out info))
            info.Changed = true;
    }

    public static PetInfoNew GetPetByUid(ulong uid)
    {
        return m_pet_list.FirstOrDefault(p => p.Uid == uid);
    }

    /// <summary>
    /// Owned pets of one type that may be spent as material, not counting exceptUid; equipped and
    /// strengthened pets only when asked. pet is the first such pet, unstrengthened ones first.
    /// </summary>
    public static int GetPetCntById(int id, out PetInfoNew pet, bool containEquip, bool containStrengthed, ulong exceptUid)
    {
        List<PetInfoNew> list = m_pet_list.Where(p => p.Id == id && p.Uid != exceptUid
            && (containEquip || !p.IsEquip) && (containStrengthed || !p.Strengthed)).OrderBy(p => p.Strengthed).ToList();
        pet = list.FirstOrDefault();
        return list.Count;
    }

    /// <summary>Times sent as seconds since 1970 (UTC).</summary>
    public static void InitPetTimer(int fTime, int cTime)
    {
        fruitTime = DateTimeOffset.FromUnixTimeSeconds(fTime).LocalDateTime;
        crystalTime = DateTimeOffset.FromUnixTimeSeconds(cTime).LocalDateTime;
    }

    private static DataProperty.Data PetConfig
    {
        get { return DataProperty.DataListManager.inst.GetData("PetConfig", 1); }
    }

    public static bool FruitRedDot
    {
        get
        {
            int used = FruitFreeNum - fruitFreeNum;
            int interval = PetConfig.GetInt("FruitFreeInterval" + (used <= 1 ? 1 : used));
            return fruitFreeNum > 0 && fruitTime.AddSeconds(interval) <= Singleton<RefreshTimer>.inst.GetSyncTime();
        }
    }

    public static bool CrystalRedDot
    {
        get { return crystalTime.AddSeconds(PetConfig.GetInt("CrystalFreeInterval")) <= Singleton<RefreshTimer>.inst.GetSyncTime(); }
    }

    /// <summary>A slot is free and an unequipped pet could fill it.</summary>
    public static bool FightPetRedDot
    {
        get { return CanEquipPet() && m_pet_list.Any(p => !p.IsEquip); }
    }

    public static KeyValuePair<List<PetInfoNew>, bool> LevelRedDot
    {
        get { return new KeyValuePair<List<PetInfoNew>, bool>(EquipPetList.Where(p => p.LevelUpPass).ToList(), true); }
    }

    public static KeyValuePair<List<PetInfoNew>, bool> StarRedDot
    {
        get { return new KeyValuePair<List<PetInfoNew>, bool>(EquipPetList.Where(p => p.RaiseStarPass).ToList(), true); }
    }

    public static KeyValuePair<List<PetInfoNew>, bool> HatchRedDot
    {
        get { return new KeyValuePair<List<PetInfoNew>, bool>(EquipPetList.Where(p => p.RevivePass).ToList(), true); }
    }

    public static KeyValuePair<List<PetInfoNew>, bool> QualityRedDot
    {
        get { return new KeyValuePair<List<PetInfoNew>, bool>(EquipPetList.Where(p => p.RefinePass).ToList(), Util.Verification.Verify(83, CurrentActor)); }
    }

    /// <summary>Pieces with enough count to call their pet.</summary>
    public static List<PetInfoNew> PieceRedDot
    {
        get { return pet_piece_list.Where(p => p.PieceCount >= p.PieceCntMax && p.PieceCntMax > 0).ToList(); }
    }
}
