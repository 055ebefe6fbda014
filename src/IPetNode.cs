using System.Collections.Generic;

// One node of the pet tree: the pets and ability books that hang on it.
public interface IPetNode
{
    int NodeNum { get; }
    IPetInfo CurrentPet { get; }
    Dictionary<int, IPetInfo> Petlist { get; }
    Dictionary<int, IAbiltyBook> BookList { get; }
    int StarCount { get; }
    bool IsHasPet { get; }
    bool IsShadow { get; }
    float LineLong { get; }
    void Resetting();
}
