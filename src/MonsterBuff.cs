/*
 * Pairs a buff id and value with that id's row from the "Buff" data table, looked up once in the
 * constructor. Display properties read from the row and fall back to empty strings when no row was
 * found.
 */
using UnityEngine;
using DataProperty;
using Share;

public class MonsterBuff : IMonsterBuff
{
    int id;
    DataProperty.Data mData;
    int value;
    bool isEnable;

    public MonsterBuff(int id,int value,bool isEnable)
    {
        this.id = id;
        this.value = value;
        this.isEnable = isEnable;
        mData = DataListManager.inst.GetData("Buff", id);
    }

    public int ID
    {
        get { return id; }
    }
    public string AtlasName
    {
        get { return mData != null ? mData.GetString("AtlasPath") : string.Empty; }
    }
    public string Icon
    {
        get { return mData != null ? mData.GetString("Icon") : string.Empty; }
    }
    public string Description
    {
        // The text is built from the row together with this instance's value, so the same buff id
        // with different values can give different descriptions.
        get { return mData == null ? string.Empty : BuffDescriptionParser.GetDescription(mData, value); }
    }
    public string Caption
    {
        get { return mData == null ? string.Empty : mData.GetString("Caption"); }
    }
    public int Value
    {
        get { return value; }
    }
    public bool IsEnable
    {
        get { return isEnable; }
    }
}
