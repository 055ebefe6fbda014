/*
 * Models one node of the pet tree, holding that node's pets and ability books in int-keyed
 * dictionaries. It picks the node's current pet from ownership and SubType, and reads neighbouring
 * nodes through PetTree.AllNodes by node number to decide shadowing and progress-line length.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DataProperty;

public class PetNode : IPetNode
{
    int nodeNum;
    public int AbilityBookCount
    {
        get { return BookList.Count; }
    }
    private Dictionary<int, IPetInfo> petlist = new Dictionary<int, IPetInfo>();
    private Dictionary<int, IAbiltyBook> bookList = new Dictionary<int, IAbiltyBook>();

    public PetNode(int nodeNum)
    {
        this.nodeNum = nodeNum;
    }

    public IPetInfo CurrentPet
    {
        get
        {
            // If the first pet in dictionary order is not owned, that pet is returned as a
            // placeholder. Otherwise the owned pet with the highest SubType is returned; for
            // example, owned SubTypes 1 and 3 give the SubType 3 pet.
            if (petlist.Values.FirstOrDefault().IsHave == false)
                return petlist.Values.FirstOrDefault();
            return petlist.Values.Where(pet => pet.IsHave == true).OrderBy(pet => pet.SubType).LastOrDefault();
        }
    }

    public int NodeNum
    {
        get { return nodeNum; }
    }
    public Dictionary<int, IPetInfo> Petlist
    {
        get
        {
            return petlist;
        }
    }

    public Dictionary<int, IAbiltyBook> BookList
    {
        get
        {
            return bookList;
        }
    }

    public int StarCount
    {
        get
        {
            return CurrentPet.StarCount;
        }
    }

    public bool IsHasPet
    {
        get
        {
            return CurrentPet.IsHave;

        }
    }
    public bool IsShadow
    {
        get
        {
            // Node 1 is never shadowed. Any later node is shadowed while the node before it has no
            // pet.
            if (NodeNum == 1)
                return false;

            return !PetTree.AllNodes[NodeNum - 1].IsHasPet;
        }
    }

    public void Resetting()
    {

    }

    public int Help
    {
        get
        {
            return 9999;
        }
    }

    public float LineLong
    {
        get
        {
            // The node at index AllNodes.Count gets a full-length line.
            if ((object)PetTree.AllNodes[PetTree.AllNodes.Count] == (object)this)
                return 1;
            float d = PetTree.AllNodes[nodeNum + 1].CurrentPet.PetData.GetInt("VirtueValue") - CurrentPet.PetData.GetInt("VirtueValue");

            // The progress fraction is the distance from this pet's VirtueValue toward the next
            // node's value, capped at 1. For example, values of 100 and 300 with
            // PLAYER.Currrencise[6] at 200 give 0.5, and results below zero are not clamped.
            float value = (PLAYER.Currrencise[6] - CurrentPet.PetData.GetInt("VirtueValue")) / d;

            return value > 1 ? 1 : value;

        }
    }
    /// <summary>
    /// Returns the pet stored under key-1, or null when absent. GetNextPetInfo does the same for
    /// key+1.
    /// </summary>
    public IPetInfo GetPrevPetInfo(int key)
    {
        IPetInfo petInfo=null;
        Petlist.TryGetValue(key - 1, out petInfo);
        
        return petInfo;
    }

    public IPetInfo GetNextPetInfo(int key)
    {
        IPetInfo petInfo = null;
        Petlist.TryGetValue(key + 1, out petInfo);

        return petInfo;
    }

}
