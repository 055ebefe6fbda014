using System.Collections.Generic;
using static NET;
using Message.Server.Game.Protocol.ZC;

// An ability book slot of the pet tree: its book, attributes, costs and the open/recast requests.
public interface IAbiltyBook
{
    DataProperty.Data SlotData { get; }
    bool IsHavaBook { get; }
    AbiltyAttribute A1 { get; }
    AbiltyAttribute A2 { get; }
    AbiltyAttribute A3 { get; }
    int Quality { get; }
    int BookID { get; }
    int VirtueRequire { get; }
    List<IStar> Stars { get; }
    int SubType { get; }
    IPetNode PetNode { get; set; }
    int Position { get; }
    int ID { get; }
    bool CanOpen { get; }
    INeedMaterial Book { get; }
    void Init(PKS_ZC_AbilityBook item);
    void Open(Callback_Request<PKS_ZC_AbilityBook> callback = null);
}
