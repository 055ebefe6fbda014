/*
 * Declares a card whose table data, stats and buffs are read-only, with Exp, SlotIndex and
 * JustEquip as the only setters. Equip and Unequip each take an optional callback typed to the
 * same reply message that EquipResult and UnequipResult receive.
 */
using static NET;
using Message.Server.Game.Protocol.ZC;

// A monster card as the card screens see it: its table row, level, slot and the equip requests.
public interface IMonsterCard_ItemInfo
{
    DataProperty.Data MData { get; }
    int Uid { get; }
    int ID { get; }
    string Name { get; }
    int Race { get; }
    string AtlasName { get; }
    string IconName { get; }
    int CombinationID { get; }
    int MyQuality { get; }
    int Star { get; }
    int NextStageID { get; }
    int Exp { get; set; }
    int SlotIndex { get; set; }
    int BookPosition { get; }
    bool CanUpgrade { get; }
    IMonsterProperty[] Property { get; }
    IMonsterBuff[] Buff { get; }
    IMonsterProperty PropertyEx { get; }
    IMonsterBuff[] BuffEx { get; }
    string CombinDescription { get; }
    bool NeedUpgrade { get; }
    bool JustEquip { get; set; }
    void Equip(Callback_Request<PKS_ZC_MONSTERCARD_EQUIP> callback = null);
    void EquipResult(PKS_ZC_MONSTERCARD_EQUIP msg);
    void Unequip(Callback_Request<PKS_ZC_MONSTERCARD_UNEQUIP> callback = null);
    void UnequipResult(PKS_ZC_MONSTERCARD_UNEQUIP msg);
}
