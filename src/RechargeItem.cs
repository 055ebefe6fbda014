using System;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public class RechargeItem
{
    public int Tag;             //充值档的唯一编号
    public int Type;            //充值类型
    public string Dec;          //充值档描述
    /// <summary>
    /// Stored in cents, so 600 means 6.00.
    /// </summary>
    public int Cost;            //充值金额（单位：分）
    public int Diamond;         //充值档能购买的魔钻数量（单位：钻）
    public string Icon;         //充值档图片icon
    public int RestTime;        //剩余时间
    public int LimitTime;       //称号有效时间
    public int Pos;            //所在栏位位置
    /// <summary>
    /// LimitExt is the purchase cap and Ext counts purchases made against it.
    /// </summary>
    public int LimitExt;       //限购次数
    public int Ext;            //已经充值次数
    public string Name;         //充值档名称
    public DateTime LastChargeTime;     //充值档最后一次充值时间
    public bool Charged;                //充值档存在已充值物品
    public Data data;
}
