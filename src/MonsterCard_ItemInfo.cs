/*
 * Wraps one monster card: a "MonsterCard" data row plus the instance's uid, experience and slot.
 * The constructors and InitXMLData parse up to two properties and two buffs from colon-separated
 * "id:value" strings, and each one's enabled flag comes from a character of the row's Activate
 * string. Equip and Unequip send requests and keep the callback until MonsterCardControl routes
 * the server reply to EquipResult or UnequipResult. MonsterProperty pairs a property ID and value
 * with its "NatureORM" row, and EquipEventArgs carries a type ID and slot index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static NET;
using Message.Server.Game.Protocol.ZC;

public class MonsterCard_ItemInfo : IMonsterCard_ItemInfo, DropInfo
{
    private DataProperty.Data mData;
    private int uid;
    private int id;
    /// <summary>
    /// −1 until a slot is assigned; Equip sends this value as the target slot, so it must be set
    /// before calling Equip.
    /// </summary>
    private int slotIndex = -1;
    private int exp;
    private IMonsterProperty[] property = new IMonsterProperty[2];
    private IMonsterBuff[] buff = new IMonsterBuff[2];
    /// <summary>
    /// Built on the first read of BuffEx and reused afterwards.
    /// </summary>
    private IMonsterBuff[] buffEx;
    private int needUnequip = 0;
    private bool mJustEquip = false;

    /// <summary>
    /// Each callback is held until the matching result method is called, and is replaced by the
    /// next Equip or Unequip call.
    /// </summary>
    private Callback_Request<PKS_ZC_MONSTERCARD_EQUIP> monsterEquipCallback;
    private Callback_Request<PKS_ZC_MONSTERCARD_UNEQUIP> monsterUnequipCallback;
    /// <summary>
    /// Leaves uid at 0; used for catalogue cards that no player owns.
    /// </summary>
    public MonsterCard_ItemInfo(int id)
    {
        this.id = id;
        InitXMLData();
    }

    public MonsterCard_ItemInfo(int uid, int id)
    {
        this.uid = uid;
        this.id = id;
        InitXMLData();
    }

    /// <summary>
    /// Builds from an already loaded row with uid and exp left at 0, repeating the parsing in
    /// InitXMLData but using the row passed in.
    /// </summary>
    public MonsterCard_ItemInfo(DataProperty.Data data)
    {
        id = data.ID;
        mData = data;
        string str1 = mData.GetString("Property1");
        // Activate is indexed by position: character 0 for Property1, 1 for Property2, 2 for Buff1
        // and 3 for Buff2, with '1' meaning enabled. For example, "1010" enables Property1 and
        // Buff1.
        char[] arr = mData.GetString("Activate").ToCharArray();
        if (!string.IsNullOrEmpty(str1))
        {
            string[] propStr1 = str1.Split(':');
            property[0] = new MonsterProperty(IMCUtil.ToInt(propStr1[0]), IMCUtil.ToInt(propStr1[1]), '1' == arr[0]);
        }

        string str2 = mData.GetString("Property2");
        if (!string.IsNullOrEmpty(str2))
        {
            string[] propStr2 = str2.Split(':');
            property[1] = new MonsterProperty(IMCUtil.ToInt(propStr2[0]), IMCUtil.ToInt(propStr2[1]), '1' == arr[1]);
        }

        string str3 = mData.GetString("Buff1");
        if (!string.IsNullOrEmpty(str3))
        {
            string[] buffStr1 = str3.Split(':');
            buff[0] = new MonsterBuff(IMCUtil.ToInt(buffStr1[0]), IMCUtil.ToInt(buffStr1[1]), '1' == arr[2]);
        }


        string str4 = mData.GetString("Buff2");
        if (!string.IsNullOrEmpty(str4))
        {
            string[] buffStr2 = str4.Split(':');
            buff[1] = new MonsterBuff(IMCUtil.ToInt(buffStr2[0]), IMCUtil.ToInt(buffStr2[1]), '1' == arr[3]);
        }
    }

    public DataProperty.Data MData
    {
        get { return mData; }
    }

    public int Uid
    {
        get
        {
            return uid;
        }
    }

    /// <summary>
    /// Comes from the loaded row rather than the id field, so a card built from a row reports that
    /// row's ID.
    /// </summary>
    public int ID
    {
        get
        {
            return mData.ID;
        }
    }

    public string Name
    {
        get
        {
            // Wraps the plain name in the quality color tag and the "[-]" closing tag.
            return NameColor + mData.GetString("MonsterName")+"[-]";
        }
    }

    /// <summary>
    /// Picks a bracketed color code by quality 0 to 4; any other quality uses the same code as 0.
    /// </summary>
    string NameColor
    {
        get
        {
            int q = MyQuality;
            switch(q)
            {
                case 0:
                    return "[ffffff]";
                case 1:
                    return "[3fff35]";
                case 2:
                    return "[35a2ff]";
                case 3:
                    return "[ea35ff]";
                case 4:
                    return "[fff335]";
                default:
                    return "[ffffff]";
            }
        }
    }

    public int Race
    {
        get
        {
            return mData.GetInt("Race");
        }
    }

    public string AtlasName
    {
        get
        {
            return mData.GetString("AtlasName");
        }
    }

    public string IconName
    {
        get
        {
            return mData.GetString("IconName");
        }
    }

    public string Tag
    {
        get
        {
            return mData.GetString("Tag");
        }
    }

    public int CombinationID
    {
        get
        {
            return mData.GetInt("Combination");
        }
    }

    public string Description
    {
        get
        {
            return mData.GetString("Description");
        }
    }

    public int MyQuality
    {
        get
        {
            return mData.GetInt("Quality");
        }
    }

    public int Star //当前星级。
    {
        get
        {
            // Negative grades from the data are clamped to 0.
            return Mathf.Clamp(mData.GetInt("Grade"), 0, int.MaxValue);
        }
    }

    public int MaxStar //最大星级。
    {
        get
        {
            return Mathf.Clamp(mData.GetInt("MaxGrade"), 0, int.MaxValue);
        }
    }

    public int NextStageID//下一阶段ID。
    {
        get
        {
            return mData.GetInt("Next");
        }
    }

    public int Exp//经验。
    {
        get
        {
            return exp;
        }
        set
        {
            exp = value;
        }
    }

    public int GrowExp//升级经验。
    {
        get
        {
            return mData.GetInt("GrowExp");
        }
    }

    public int ExchangeExp
    {
        get
        {
            return mData.GetInt("ExchangeExp");
        }
    }

    public int SlotIndex //栏位编号。
    {
        get
        {
            return slotIndex;
        }
        set
        {
            slotIndex = value;
        }
    }

    public int BookPosition
    {
        get
        {
            return mData.GetInt("Position");
        }
    }

    public bool CanUpgrade
    {
        get
        {
            // True once exp reaches the current row's GrowExp; for example, GrowExp 100 with exp
            // 100 is upgradable.
            int target = mData.GetInt("GrowExp");
            if(target<=exp)
            {
                return true;
            }
            return false;
        }
    }

    public IMonsterProperty[] Property //属性。
    {
        get
        {
            return property;
        }
    }

    public IMonsterBuff[] Buff  //技能
    {
        get
        {
            return buff;
        }
    }

    public IMonsterProperty PropertyEx //泛属性。
    {
        get
        {
            // Reads the row at id + 1000, for example 3005 to 4005, and builds a fresh property
            // from its Property2 and Activate character 1 on every read.
            DataProperty.Data _data = DataProperty.DataListManager.inst.GetData("MonsterCard", id + 1000);
            string prop2 = _data.GetString("Property2");
            string[] propStr2 = prop2.Split(':');
            char[] arr = _data.GetString("Activate").ToCharArray();
            IMonsterProperty m = new MonsterProperty(IMCUtil.ToInt(propStr2[0]), IMCUtil.ToInt(propStr2[1]), '1' == arr[1]);

            return m;
        }
    }

    public IMonsterBuff[] BuffEx  //泛技能。
    {
        get
        {
            if(buffEx==null)
            {
                buffEx = new IMonsterBuff[2];
                // The offset moves the ID into the 15000 range while keeping id % 1000; for
                // example, 3005 gives 3 × 1000 removed and 15005 looked up.
                int addID = (15 - id / 1000) * 1000;
                DataProperty.Data _data = DataProperty.DataListManager.inst.GetData("MonsterCard", id + addID);
                char[] arr = _data.GetString("Activate").ToCharArray();
                string buff1 = _data.GetString("Buff1");
                string[] buffStr1 = buff1.Split(':');
                // Both buffs test Activate character 0: '2' enables Buff1 and '3' enables Buff2,
                // so at most one of them is enabled.
                IMonsterBuff b1 = new MonsterBuff(IMCUtil.ToInt(buffStr1[0]), IMCUtil.ToInt(buffStr1[1]), '2' == arr[0]);
                string buff2 = _data.GetString("Buff2");
                string[] buffStr2 = buff2.Split(':');
                IMonsterBuff b2 = new MonsterBuff(IMCUtil.ToInt(buffStr2[0]), IMCUtil.ToInt(buffStr2[1]), '3' == arr[0]);
                buffEx[0] = b1;
                buffEx[1] = b2;
            }
            return buffEx;
        }
    }

    public string CombinDescription  //组合效果。
    {
        get
        {
            return mData.GetString("CombinDescription");
        }
   }

    public int NeedUnequip
    {
        get
        {
            return needUnequip;
        }
        set
        {
            needUnequip = value;
        }
    }

    /// <summary>
    /// False only for quality 6 or higher with 4 or more stars; quality 6 and star 3 still returns
    /// true.
    /// </summary>
    public bool NeedUpgrade
    {
        get
        {
            int needQuality = 6;
            int needStar = 4;
            if (MyQuality >= needQuality)
            {
                return Star < needStar;
            }
            else
            {
                return true;
            }
        }
    }

    public bool JustEquip
    {
        get
        {
            return mJustEquip;
        }
        set
        {
            mJustEquip = value;
        }
    }

    public List<IAccess> DropPosition
    {
        get
        {
            // Splits on '|' and drops empty entries. Each ID is looked up in both the normal and
            // elite dungeon tables, so an ID in both yields two entries.
            string[] positionArray = mData.GetString("DropPosition").Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            List<IAccess> list = new List<IAccess>();
            foreach (string str in positionArray)
            {
                int id = IMCUtil.ToInt(str);
                if (PLAYER.TotalNormalDungeonInfo.ContainsKey(id))
                {
                    list.Add((IAccess) PLAYER.TotalNormalDungeonInfo[id]);
                }
                if (PLAYER.TotalEliteDungeonInfo.ContainsKey(id))
                {
                    list.Add((IAccess) PLAYER.TotalEliteDungeonInfo[id]);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// Loads the row for id and fills property and buff; an empty string leaves that slot null, but
    /// the matching Activate character is still read for any non-empty entry.
    /// </summary>
    private void InitXMLData()
    {
        mData = DataProperty.DataListManager.inst.GetData("MonsterCard", id);
        string str1 = mData.GetString("Property1");
        char[] arr = mData.GetString("Activate").ToCharArray();
        if (!string.IsNullOrEmpty(str1))
        {
            string[] propStr1 = str1.Split(':');
            property[0] = new MonsterProperty(IMCUtil.ToInt(propStr1[0]), IMCUtil.ToInt(propStr1[1]), '1' == arr[0]);
        }

        string str2 = mData.GetString("Property2");
        if (!string.IsNullOrEmpty(str2))
        {
            string[] propStr2 = str2.Split(':');
            property[1] = new MonsterProperty(IMCUtil.ToInt(propStr2[0]), IMCUtil.ToInt(propStr2[1]), '1' == arr[1]);
        }

        string str3 = mData.GetString("Buff1");
        if (!string.IsNullOrEmpty(str3))
        {
            string[] buffStr1 = str3.Split(':');
            buff[0] = new MonsterBuff(IMCUtil.ToInt(buffStr1[0]), IMCUtil.ToInt(buffStr1[1]), '1' == arr[2]);
        }


        string str4 = mData.GetString("Buff2");
        if (!string.IsNullOrEmpty(str4))
        {
            string[] buffStr2 = str4.Split(':');
            buff[1] = new MonsterBuff(IMCUtil.ToInt(buffStr2[0]), IMCUtil.ToInt(buffStr2[1]), '1' == arr[3]);
        }
    }

    /// <summary>
    /// Identity is the uid alone, so every uid-less card (uid 0) equals any other one.
    /// </summary>
    public override bool Equals(object obj)
    {
        IMonsterCard_ItemInfo cardInfo = obj as IMonsterCard_ItemInfo;
        if (cardInfo != null && uid == cardInfo.Uid)
        {
            return true;
        }
        return false;
    }

    public void Equip(Callback_Request<PKS_ZC_MONSTERCARD_EQUIP> callback=null)
    {
        List<int> uid_list = new List<int>();
        uid_list.Add(uid);
        List<int> index_list = new List<int>();
        index_list.Add(slotIndex);
        // When another slot already holds the same Race, no request is sent and the callback runs
        // at once with a SameOne result.
        bool canEquip = MonsterCardControl.CanEquip(this, slotIndex);
        if (canEquip)
        {
            GAME_REQ.Request_MonsterEquipAll(uid_list, index_list);
            monsterEquipCallback = callback;
        }
        else
        {
            PKS_ZC_MONSTERCARD_EQUIP msg = new PKS_ZC_MONSTERCARD_EQUIP();
            msg.Result = PKS_ZC_MONSTERCARD_EQUIP.RESULT.SameOne;
            if (callback != null)
            {
                callback(msg);
            }
        }
    }


    /// <summary>
    /// Runs whatever Equip stored, whether the reply succeeded or failed, once MonsterCardControl
    /// routes the reply here.
    /// </summary>
    public void EquipResult(PKS_ZC_MONSTERCARD_EQUIP msg)
    {
        if(msg.Result == PKS_ZC_MONSTERCARD_EQUIP.RESULT.SUCCESS)
        {

        }

        if(monsterEquipCallback!=null)
        {
            monsterEquipCallback(msg);
        }
    }

    /// <summary>
    /// The callback may be null, as when EquipAll unequips every slot.
    /// </summary>
    public void Unequip(Callback_Request<PKS_ZC_MONSTERCARD_UNEQUIP> callback=null)
    {
        GAME_REQ.Request_MonsterUnequip(uid);
        monsterUnequipCallback = callback;
    }

    public void UnequipResult(PKS_ZC_MONSTERCARD_UNEQUIP msg)
    {
        if(msg.Result == PKS_ZC_MONSTERCARD_UNEQUIP.RESULT.SUCCESS)
        {

        }

        if(monsterUnequipCallback != null)
        {
            monsterUnequipCallback(msg);
        }
    }

    public string CNName
    {
        get
        {
            return mData.GetString("MonsterName");
        }
    }
}

/// <summary>
/// Holds one property ID and value with its enabled flag, and its names come from the "NatureORM"
/// row for that ID.
/// </summary>
public class MonsterProperty : IMonsterProperty
{
    private int id;
    private DataProperty.Data mData;
    private int value;
    private bool isEnable;

    public MonsterProperty(int id, int value, bool isEnable)
    {
        this.id = id;
        this.value = value;
        this.isEnable = isEnable;
        mData = DataProperty.DataListManager.inst.GetData("NatureORM", id);
    }

    public int ID
    {
        get
        {
            return id;
        }
    }

    public string AtlasName
    {
        get
        {
            return string.Empty;
        }
    }

    public string Name
    {
        get
        {
            return mData.GetString("NameCN");
        }
    }

    public string Icon
    {
        get
        {
            // The icon is the row's Name, not a separate column.
            return mData.Name;
        }
    }

    public int Value
    {
        get
        {
            return value;
        }
    }

    public bool IsEnable
    {
        get
        {
            return isEnable;
        }
    }
}

/// <summary>
/// Immutable pair of a type ID and an equip slot index, set once in the constructor.
/// </summary>
public class EquipEventArgs : EventArgs
{
    public readonly int type_id;
    public readonly int equip_index;
    public EquipEventArgs(int type_id, int equip_index)
    {
        this.type_id = type_id;
        this.equip_index = equip_index;
    }
}
