using System.Collections.Generic;
using static NET;
using Message.Server.Game.Protocol.ZC;

// A pet of the pet tree (a mount row): what it costs, whether it is held, and the get/illusion requests.
public interface IPetInfo
{
    DataProperty.Data PetData { get; }
    int ID { get; }
    int Type_id { get; }
    string Name { get; }
    int Quality { get; }
    int SubType { get; }
    int Position { get; }
    int LevelLimit { get; }
    int StarCount { get; }
    int CoinNum { get; }
    bool IsUnique { get; }
    bool IsHave { get; set; }
    bool OtherCondition { get; }
    bool CanGet { get; }
    bool IsCanIllusion { get; }
    IPetNode PetNode { get; set; }
    INeedMaterial IllusionMaterail { get; }
    List<INeedMaterial> GetMaterailList();
    KeyValuePair<int, int> GetVirtueValue();
    void Init(PKS_ZC_MOUNT_PET pet);
    void Reset();
    void OpenPet(Callback_Request<PKS_ZC_PetBuy> callback = null);
    void Illusion(Callback_Request<PKS_ZC_PetHatch> callback = null);
}
