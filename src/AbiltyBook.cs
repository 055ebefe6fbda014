/*
 * Client-side model of an ability book held in one pet-tree slot. It reads slot settings from a
 * DataProperty record and builds per-property value ranges from its "Property" string. It fills
 * three attribute slots (A1–A3) from server packets and keeps a star list in step with them. Each
 * network action sends a request and stores a callback, and the matching Res* handler later
 * applies the server reply, rebuilds stars and fires that callback. AbiltyAttribute holds one
 * slot's property type, count, color tier and range, and Star reports whether a slot is perfect.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Message.Server.Game.Protocol.ZC;
using DataProperty;
using static NET;

public class AbiltyBook :IAbiltyBook
{
    
	/// <summary>
	/// Slot configuration record. It is set once in the constructor, and every cost, requirement,
	/// position and ID property reads it live.
	/// </summary>
	private DataProperty.Data slotData;
    public DataProperty.Data SlotData
    {
        get { return slotData; }
    }
    /// <summary>
    /// Becomes true only in Init, so it stays false until the server has sent this book's data.
    /// </summary>
    private bool isHaveBook;
    public bool IsHavaBook
    {
        get { return isHaveBook; }
    }

    /// <summary>
    /// These stay null until Init runs, so RefreshStars and the Res* handlers need Init to have
    /// been called first.
    /// </summary>
    private AbiltyAttribute a1;
    private AbiltyAttribute a2;
    private AbiltyAttribute a3;
    private NeedMaterial item;

    /// <summary>
    /// Each Res* handler invokes one of these pending callbacks. A new request of the same kind
    /// replaces the stored callback, so only the latest caller is notified.
    /// </summary>
    private Callback_Request<PKS_ZC_RecastResult> callbackRecast;
    private Callback_Request<PKS_ZC_RecastResult> callbackChooseAbilityRecast;
    private Callback_Request<PKS_ZC_AbilityOpenSlot2> callbackOpenAbilityAttribute2;
    private Callback_Request<PKS_ZC_AbilityOpenSlot3> callbackOpenAbilityAttribute3;
    private Callback_Request<PKS_ZC_AbilityOpenSlot2And3> callbackOpenAbilityAttribute2And3;
    private Callback_Request<PKS_ZC_AbilityBook> callbackOpen;

    /// <summary>
    /// Field initializers have already created natureMin and natureMax when ParseProp runs here, so
    /// the ranges are ready before any Init call.
    /// </summary>
    public AbiltyBook(DataProperty.Data slotData)
	{
		this.slotData  =slotData;
        ParseProp();
	}

    /// <summary>
    /// Rebuilds all three attributes from the packet, clamping each to its configured range, and
    /// refreshes the stars. It then registers this book in PLAYER.AbilityBooks under the slot ID,
    /// overwriting any earlier entry.
    /// </summary>
    public void Init(PKS_ZC_AbilityBook item)
    {
        isHaveBook = true;
        a1 = new AbiltyAttribute(item.A1,natureMin,natureMax);
        a2 = new AbiltyAttribute(item.A2, natureMin, natureMax);
        a3 = new AbiltyAttribute(item.A3, natureMin, natureMax);
        RefreshStars();
 
        PLAYER.AbilityBooks[ID] = this;
    }

    /// <summary>
    /// Holds one Star for each slot whose type is not IS_CLOSED. It is cleared and rebuilt whenever
    /// slot data changes, so Star objects are never updated in place.
    /// </summary>
    private List<IStar> stars = new List<IStar>();
    private void RefreshStars()
    {
        
        stars.Clear();

        // Stars take fixed positions 1, 2 and 3 by slot, so with A2 closed the list holds
        // positions 1 and 3 only.
        if (A1.CanCast)
        {
            Star star = new Star(A1,1);
            stars.Add(star);
        }
        if (A2.CanCast)
        {
            Star star = new Star(A2, 2);
            stars.Add(star);
        }
        if (A3.CanCast)
        {
            Star star = new Star(A3, 3);
            stars.Add(star);
        }

    }

    /// <summary>
    /// Keyed by the property index from AbilityType2Index. ParseProp writes both tables for each
    /// entry, so a key present in natureMax is also present in natureMin.
    /// </summary>
    Nature natureMin = new Nature();
    Nature natureMax= new Nature();
    private void ParseProp()
    {
        // The expected format is "index:min:max" entries joined by '|'. For example,
        // "2:5:20|9:1:8" sets natureMin[2]=5, natureMax[2]=20, natureMin[9]=1 and natureMax[9]=8.
        // An empty string leaves both tables empty, and each entry needs at least three
        // ':'-separated parts.
        string pairs =SlotData.GetString("Property");
        string[] p1s = pairs.Split(new string[1] { "|" }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var i in p1s)
        {
            var t = i.Split(new string[1] { ":" }, StringSplitOptions.RemoveEmptyEntries);

            natureMin[t[0].ToInt()] = t[1].ToInt();
            natureMax[t[0].ToInt()] = t[2].ToInt();
        }
    }


    public AbiltyAttribute A1
    {
        get { return a1; }
        set { a1 = value; }
    }

    public AbiltyAttribute A2
    {
        get { return a2; }
        set { a2 = value; }
    }

    public AbiltyAttribute A3
    {
        get { return a3; }
        set { a3 = value; }
    }

    /// <summary>
    /// Maps -1 to IS_CLOSED, 0 to IS_OPEN and 1–20 to the property types. Any other index also
    /// yields IS_CLOSED, and AbilityType2Index is the exact inverse for these values.
    /// </summary>
    public static PKS_ZC_AbilityType.RESULT Index2AbilityType(int index)
    {
        switch (index)
        {
            case -1: return PKS_ZC_AbilityType.RESULT.IS_CLOSED;
            case 0: return PKS_ZC_AbilityType.RESULT.IS_OPEN;
            case 1: return PKS_ZC_AbilityType.RESULT.PRO_GROWTH;
            case 2: return PKS_ZC_AbilityType.RESULT.PRO_STRENGHTH;
            case 3: return PKS_ZC_AbilityType.RESULT.PRO_ARTIFICE;
            case 4: return PKS_ZC_AbilityType.RESULT.PRO_RESISTANCE;
            case 5: return PKS_ZC_AbilityType.RESULT.PRO_ENDURANCE;
            case 6: return PKS_ZC_AbilityType.RESULT.PRO_AGILITY;
            case 7: return PKS_ZC_AbilityType.RESULT.PRO_LUCK;
            case 8: return PKS_ZC_AbilityType.RESULT.PRO_MAX_HP;
            case 9: return PKS_ZC_AbilityType.RESULT.PRO_PHY_ATK;
            case 10: return PKS_ZC_AbilityType.RESULT.PRO_PHY_DEF;
            case 11: return PKS_ZC_AbilityType.RESULT.PRO_MGC_ATK;
            case 12: return PKS_ZC_AbilityType.RESULT.PRO_MGC_DEF;
            case 13: return PKS_ZC_AbilityType.RESULT.PRO_PHY_PURE_ATK;
            case 14: return PKS_ZC_AbilityType.RESULT.PRO_MGC_PURE_ATK;
            case 15: return PKS_ZC_AbilityType.RESULT.PRO_PHY_HIT;
            case 16: return PKS_ZC_AbilityType.RESULT.PRO_PHY_DODGE;
            case 17: return PKS_ZC_AbilityType.RESULT.PRO_MGC_HIT;
            case 18: return PKS_ZC_AbilityType.RESULT.PRO_MGC_DODGE;
            case 19: return PKS_ZC_AbilityType.RESULT.PRO_CRIT;
            case 20: return PKS_ZC_AbilityType.RESULT.PRO_TENACITY;
            default: return PKS_ZC_AbilityType.RESULT.IS_CLOSED;
        }
    }

    /// <summary>
    /// Produces the integer keys used by natureMin and natureMax. Unlisted values return -1, the
    /// same as IS_CLOSED.
    /// </summary>
    public static int AbilityType2Index(PKS_ZC_AbilityType.RESULT result)
    {
        switch (result)
        {
            case PKS_ZC_AbilityType.RESULT.IS_CLOSED: return -1;
            case PKS_ZC_AbilityType.RESULT.IS_OPEN: return 0;
            case PKS_ZC_AbilityType.RESULT.PRO_GROWTH: return 1;
            case PKS_ZC_AbilityType.RESULT.PRO_STRENGHTH: return 2;
            case PKS_ZC_AbilityType.RESULT.PRO_ARTIFICE: return 3;
            case PKS_ZC_AbilityType.RESULT.PRO_RESISTANCE: return 4;
            case PKS_ZC_AbilityType.RESULT.PRO_ENDURANCE: return 5;
            case PKS_ZC_AbilityType.RESULT.PRO_AGILITY: return 6;
            case PKS_ZC_AbilityType.RESULT.PRO_LUCK: return 7;
            case PKS_ZC_AbilityType.RESULT.PRO_MAX_HP: return 8;
            case PKS_ZC_AbilityType.RESULT.PRO_PHY_ATK: return 9;
            case PKS_ZC_AbilityType.RESULT.PRO_PHY_DEF: return 10;
            case PKS_ZC_AbilityType.RESULT.PRO_MGC_ATK: return 11;
            case PKS_ZC_AbilityType.RESULT.PRO_MGC_DEF: return 12;
            case PKS_ZC_AbilityType.RESULT.PRO_PHY_PURE_ATK: return 13;
            case PKS_ZC_AbilityType.RESULT.PRO_MGC_PURE_ATK: return 14;
            case PKS_ZC_AbilityType.RESULT.PRO_PHY_HIT: return 15;
            case PKS_ZC_AbilityType.RESULT.PRO_PHY_DODGE: return 16;
            case PKS_ZC_AbilityType.RESULT.PRO_MGC_HIT: return 17;
            case PKS_ZC_AbilityType.RESULT.PRO_MGC_DODGE: return 18;
            case PKS_ZC_AbilityType.RESULT.PRO_CRIT: return 19;
            case PKS_ZC_AbilityType.RESULT.PRO_TENACITY: return 20;
            default: return -1;
        }
    }

    /// <summary>
    /// Both Quality and BookID come from the lazily built Book material.
    /// </summary>
    public int Quality
    {
        get { return Book.Material.Quality; }
    }
    public int PropOpenFee1
    {
        get { return slotData.GetInt("PropOpenFee1"); }
    }


    public int PropOpenFee2
    {
        get { return slotData.GetInt("PropOpenFee2"); }
    }

    public int CostLock0
    {
        get { return slotData.GetInt("CostLock0"); }
    }

    public int CostLock1
    {
        get { return slotData.GetInt("CostLock1"); }
    }

    public int CostLock2
    {
        get { return slotData.GetInt("CostLock2"); }
    }

    /// <summary>
    /// The raw lock cost is scaled by PLAYER.Discount and multiplied by 10, and the int cast
    /// truncates toward zero. For example, a CostLock0 of 25 with a Discount of 0.5 gives 125.
    /// </summary>
    public int CostLock0X10
    {
        get { return (int)(CostLock0 * PLAYER.Discount * 10); }
    }

    public int CostLock1X10
    {
        get { return (int)(CostLock1 * PLAYER.Discount * 10); }
    }
    public int CostLock2X10
    {
        get { return (int)(CostLock2 * PLAYER.Discount * 10); }
    }
    public int BookID
    {
        get { return Book.Material.ID; }
    }
    public int VirtueRequire
    {
        get { return SlotData.GetInt("VirtueRequire"); }
    }
    
    public List<IStar> Stars
    {
        get
        {
            return stars;
        }
    }
    public int SubType
    {
        get { return SlotData.GetInt("SubType"); }
    }
    /// <summary>
    /// This must be assigned before CanOpen is read, because CanOpen dereferences it.
    /// </summary>
    public IPetNode PetNode
    {
        get;
        set;
    }
    public int Position
    {
        get { return SlotData.GetInt("Position"); ; }
    }
    public int ID
    {
        get
        {
            return SlotData.ID;
            
        }
    }
    public bool CanOpen
    {
        get 
        {
            // All three conditions must hold: PLAYER.Currrencise[6] is at least VirtueRequire, no
            // book is present yet, and the owning node has a pet.
            return VirtueRequire <= PLAYER.Currrencise[6] && !IsHavaBook && PetNode.IsHasPet; 
        }
    }

    public int DiamondOffset
    {
        get
        {
            return 10;
        }
    }

    public int Help
    {
        get
        {
            return 999;
        }
    }
    /// <summary>
    /// The first read builds a NeedMaterial with count 1 from the material whose id is the slot's
    /// "BookID". Later reads return that cached instance.
    /// </summary>
    public INeedMaterial Book
    {
        get
        {
            if (item == null)
            {
                item = new NeedMaterial(1, PLAYER.GetMaterial(SlotData.GetInt("BookID")));
            }
            return item;
        }
    }
    /// <summary>
    /// Only sends the request. The attributes change later, when the server reply reaches
    /// ResRecast.
    /// </summary>
    public void Recast(bool isLockA1, bool isLockA2,bool isLockA3,int times,Callback_Request<PKS_ZC_RecastResult> callback =null)
    {
        NET.GAME_REQ.Request_AbilityBookRecast(ID, isLockA1, isLockA2, isLockA3, times);
        callbackRecast = callback;
    }
    public void ChooseAbilityRecast(int recastnum, Callback_Request<PKS_ZC_RecastResult> callback = null)
    {
        NET.GAME_REQ.Request_ChooseAbilityRecast(ID, recastnum);
        callbackChooseAbilityRecast = callback;
    }

    [Obsolete]
    public void RecastResult(PKS_ZC_AbilityBook item)
    {
        if (item.positionid != ID)
            return;
    }


    /// <summary>
    /// A CHOOSE_SUCCESS reply reloads the book from books[0] and notifies the choose callback. A
    /// raw result of 0 with exactly one book also reloads it. Every non-CHOOSE_SUCCESS reply,
    /// including one that changed nothing, goes to the recast callback.
    /// </summary>
    public void ResRecast(PKS_ZC_RecastResult pks)
    {

        if (pks.result == PKS_ZC_RecastResult.RESULT.CHOOSE_SUCCESS) {

            Init( pks.books[0]);

            if (callbackChooseAbilityRecast!=null)
            {
                callbackChooseAbilityRecast(pks);
            }

        }
        else if((int)pks.result==0 && pks.books.Count==1)
        {
            Init(pks.books[0]);
        }
        
        if (callbackRecast != null && pks.result != PKS_ZC_RecastResult.RESULT.CHOOSE_SUCCESS)
            callbackRecast(pks);
        
       
    }

    public void OpenAbilityAttribute2(Callback_Request<PKS_ZC_AbilityOpenSlot2> callback = null)
    {
        NET.GAME_REQ.Request_AbilityOpenSlot2(ID);
        callbackOpenAbilityAttribute2 = callback;
    }

    /// <summary>
    /// On NOT_ENOUGH_DIAMOND it shows a dialog and returns early, so neither the slot nor the stars
    /// change and the stored callback is not invoked.
    /// </summary>
    public void ResOpenAbilityAttribute2(PKS_ZC_AbilityOpenSlot2 callback)
    {
        if (callback.result == PKS_ZC_AbilityOpenSlot2.RESULT.NOT_ENOUGH_DIAMOND)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", null, SOUND_PATH.BuyFaild);
            return;
        }
        // A2 is updated in place with fresh ranges and the stars are then rebuilt, because the
        // slot may have moved out of IS_CLOSED.
        A2.Recast(callback.A2, natureMin, natureMax);
        RefreshStars();

        if (callbackOpenAbilityAttribute2 != null)
            callbackOpenAbilityAttribute2(callback);
        
    }

    public void OpenAbilityAttribute3(Callback_Request<PKS_ZC_AbilityOpenSlot3> callback = null)
    {
        NET.GAME_REQ.Request_AbilityOpenSlot3(ID);
        callbackOpenAbilityAttribute3 = callback;
    }

    /// <summary>
    /// Behaves like ResOpenAbilityAttribute2, but for slot A3.
    /// </summary>
    public void ResOpenAbilityAttribute3(PKS_ZC_AbilityOpenSlot3 callback)
    {
        if (callback.result == PKS_ZC_AbilityOpenSlot3.RESULT.NOT_ENOUGH_DIAMOND)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", null, SOUND_PATH.BuyFaild);
            return;
        }
        A3.Recast(callback.A3,natureMin,natureMax);
        RefreshStars();
        if (callbackOpenAbilityAttribute3 != null)
            callbackOpenAbilityAttribute3(callback);
        
    }

    public void OpenAbilityAttribute2And3(Callback_Request<PKS_ZC_AbilityOpenSlot2And3> callback = null)
    {
        NET.GAME_REQ.Request_AbilityOpenSlot2And3(ID);
        callbackOpenAbilityAttribute2And3 = callback;
    }

    /// <summary>
    /// Updates both A2 and A3 before a single star refresh. A diamond shortage again leaves
    /// everything unchanged.
    /// </summary>
    public void ResOpenAbilityAttribute2And3(PKS_ZC_AbilityOpenSlot2And3 callback)
    {
        if (callback.result == PKS_ZC_AbilityOpenSlot2And3.RESULT.NOT_ENOUGH_DIAMOND)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", null, SOUND_PATH.BuyFaild);
            return;
        }
        A2.Recast(callback.A2, natureMin, natureMax);
        A3.Recast(callback.A3, natureMin, natureMax);
        RefreshStars();

        if (callbackOpenAbilityAttribute2And3 != null)
            callbackOpenAbilityAttribute2And3(callback);

    }

    public void Open(Callback_Request<PKS_ZC_AbilityBook> callback = null)
    {
        NET.GAME_REQ.Request_AbilityBookOpen(ID);
        callbackOpen = callback;
    }

    /// <summary>
    /// Init runs before the callback, so the callback sees the loaded attributes. PetTree.Refresh
    /// comes last so the tree redraws with the new book state.
    /// </summary>
    public void ResOpen(PKS_ZC_AbilityBook pks)
    {
        Init(pks);
        if (callbackOpen != null)
            callbackOpen(pks);

        PetTree.Refresh();
        
    }
}

/// <summary>
/// Holds one ability slot's state as delivered by the server, plus the Min/Max range taken from the
/// owning book's tables.
/// </summary>
public class AbiltyAttribute
{
    public PKS_ZC_AbilityType.RESULT Type
    {
        get { return type.AbilityType; }
        set { type.AbilityType= value; }
    }

    public int Count
    {
        get { return count; }
        set { count = value; }
    }
    /// <summary>
    /// Color index 3 is the top tier, and a Star built from a perfect attribute is marked solid.
    /// </summary>
    public bool IsPerfect
    {
        get { return color == 3; }
    }
    public bool CanCast
    {
        get
        {
            return !(Type == PKS_ZC_AbilityType.RESULT.IS_CLOSED);
        }
    }

    /// <summary>
    /// Applies the same logic as the packet constructor but to an existing instance. For IS_CLOSED
    /// or IS_OPEN it returns before the range lookup, so Max and Min keep their previous values.
    /// </summary>
    public void Recast(PKS_ZC_AbiltyAttribute pKS_ZC_AbiltyAttribute,Nature natureMin,Nature natureMax)
    {
        this.pKS_ZC_AbiltyAttribute = pKS_ZC_AbiltyAttribute;
        this.type = pKS_ZC_AbiltyAttribute.type;
        this.color = pKS_ZC_AbiltyAttribute.color;
        this.count = pKS_ZC_AbiltyAttribute.count;
        if (type.AbilityType == PKS_ZC_AbilityType.RESULT.IS_CLOSED || type.AbilityType == PKS_ZC_AbilityType.RESULT.IS_OPEN)
            return;

        int index = AbiltyBook.AbilityType2Index(type.AbilityType);

        // Only natureMax is checked, which relies on ParseProp always filling both tables
        // together. Properties without a configured entry get the default range 0 to 1000.
        if (natureMax.ContainKey(index))
        {
            Max = natureMax[index];
            Min = natureMin[index];
        }
        else
        {
            Max = 1000;
            Min = 0;
        }

    }

    /// <summary>
    /// Color indices 0–3 map to fixed RGB values given as 0–255 components divided by 255. Any
    /// other index falls back to the index-0 color.
    /// </summary>
    public Color Color
    {
        get
        {
            switch (color)
            {

                case 0:
                    return new Color((float)63 / 255, (float)255 / 255, (float)53 / 255);
                case 1:
                    return new Color((float)53 / 255, (float)162 / 255, (float)255 / 255);
                case 2:
                    return new Color((float)234 / 255, (float)53 / 255, (float)255 / 255);
                case 3:
                    return new Color((float)255 / 255, (float)243 / 255, (float)53 / 255);
                default:
                    return new Color((float)63 / 255, (float)255 / 255, (float)53 / 255); ;
            }
        }
    }
    /// <summary>
    /// Gives the same per-index colors as Color, written as bracketed hex tags. Unknown indices
    /// fall back to the index-0 tag.
    /// </summary>
    public string nColor
    {
        get
        {
            switch (color)
            {

                case 0:
                    return "[3fff35]";
                case 1:
                    return "[35a2ff]";
                case 2:
                    return "[ea35ff]";
                case 3:
                    return "[fff335]";
                default:
                    return "[3fff35]";
            }
        }
    }
    PKS_ZC_AbilityType type=new PKS_ZC_AbilityType();
    int count;

    int color;
    /// <summary>
    /// Both stay 0 after construction from a closed or open slot, because the range lookup is
    /// skipped for those types.
    /// </summary>
    public int Max,Min;
    
    PKS_ZC_AbiltyAttribute pKS_ZC_AbiltyAttribute;

    public AbiltyAttribute()
    {
    }

    public AbiltyAttribute(PKS_ZC_AbiltyAttribute pKS_ZC_AbiltyAttribute,Nature natureMin,Nature natureMax)
    {
        this.pKS_ZC_AbiltyAttribute = pKS_ZC_AbiltyAttribute;
        this.type = pKS_ZC_AbiltyAttribute.type;
        this.color = pKS_ZC_AbiltyAttribute.color;
        this.count = pKS_ZC_AbiltyAttribute.count;

        if (type.AbilityType == PKS_ZC_AbilityType.RESULT.IS_CLOSED || type.AbilityType == PKS_ZC_AbilityType.RESULT.IS_OPEN)
            return;
        
        int index = AbiltyBook.AbilityType2Index(type.AbilityType);

        if (natureMax.ContainKey(index))
        {
            Max = natureMax[index];
            Min = natureMin[index];
        }
        else
        {
            Max =1000;
            Min = 0;
        }
    }
  
}

public class Star:IStar
{
    public int Position { get; set; }

    public bool IsSolid { get; set; }

    /// <summary>
    /// IsSolid is captured once at construction, and later attribute changes reach it only through
    /// a rebuild in RefreshStars.
    /// </summary>
    public Star(AbiltyAttribute a,int position)
    {
        IsSolid = a.IsPerfect;
        Position = position;
    }


}
