/*
 * Defines protobuf-net message contracts that the game server sends to the client about VIP
 * status, recharges and reward claims. Each class is a plain set of properties. The ProtoMember
 * tag numbers, not the property names, fix the wire layout, so both ends must agree on every tag
 * and its type. PKS_ZC_VIP_RECHARGE carries 59 tagged ints and strings. PKS_ZC_RECHARGE_RESULT
 * answers a single recharge, and PKS_ZC_RECHARGE_HISTORY carries a page of PKS_ZC_RECHARGE_INFO
 * records. The three GET_ reward replies each return a result code plus two int lists. Every class
 * holds an extension object, so fields it does not know survive a decode and re-encode.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace Message.Server.Game.Protocol.ZC
{
/// <summary>
/// Tags run from 1 to 59 with no gaps. A new member must take an unused number, 60 or higher, and
/// an existing tag must never be given to a different value, because decoding matches fields by
/// number alone.
/// </summary>
[Serializable, ProtoContract(Name=@"PKS_ZC_VIP_RECHARGE")]
public class PKS_ZC_VIP_RECHARGE : IExtensible
{
	/// <summary>
	/// Backing fields start at the CLR defaults, 0 for ints and null for strings. Every property
	/// below is marked IsRequired, so an int left at 0 is still written on the wire rather than
	/// skipped.
	/// </summary>
	private int _pc_uid;
	private int _accumulate_total;
	private int _accumulate_current;
	private int _recharge1;
	private int _recharge2;
	private int _recharge3;
	private int _recharge4;
	private int _recharge5;
	private int _recharge6;
	private int _recharge7;
	private int _recharge8;
	private int _recharge9;
	private int _recharge10;
	private int _recharge11;
	private int _recharge12;
	private int _firstRechage;
	/// <summary>
	/// The string fields have no initializer, so they stay null until the sender assigns them.
	/// </summary>
	private string _vip_reward;
	private string _growth_fund_reward;
	private string _accumulate_reward;
	private string _daily_reward;
	private int _recharge1_reward;
	private int _recharge2_reward;
	private int _recharge3_reward;
	private int _recharge4_reward;
	private int _recharge5_reward;
	private int _recharge6_reward;
	private int _recharge7_reward;
	private int _recharge8_reward;
	private int _recharge9_reward;
	private int _recharge10_reward;
	private int _recharge11_reward;
	private int _recharge12_reward;
	private string _santo_fund_reward;
	private int _AddDiamond;
	private int _RechargeType;
	private int _accumulate_daily;
	private string _daily_cost_reward;
	private int _recharge13;
	private int _recharge14;
	private int _recharge13_reward;
	private int _recharge14_reward;
	private int _accumulate_turntable1;
	private int _recharge15;
	private int _recharge16;
	private int _recharge15_reward;
	private int _recharge16_reward;
	private int _accumulate_turntable2;
	private string _daily_cost_diamond_reward;
	private string _accumulate_diamond_reward;
	private int _current_treasure;
	private int _current_treasure_receive;
	private int _recharge_treasure_days;
	private string _recharge_treasure_reward;
	private int _recharge_treasure_receive;
	private int _daily_turntable3;
	private int _daily_turntable4;
	private int _recharge17;
	private int _recharge17_reward;
	private string _privilege_gift_reward;
	/// <summary>
	/// Holds any fields read from the wire whose tag has no property here; it stays null until
	/// protobuf-net asks for it with createIfMissing set.
	/// </summary>
	private IExtension extensionObject;
    /// <summary>
    /// 流水号
    /// </summary>	
    [ProtoMember(1, IsRequired = true, Name="pc_uid", DataFormat = DataFormat.TwosComplement)]
	public int pc_uid
	{
		// The accessors are plain pass-throughs with no validation, so any int, including a
		// negative one, is stored and sent as is. With TwosComplement, a negative int is encoded
		// as a ten-byte varint, while a small non-negative value such as 5 takes one byte.
		get { return _pc_uid; }
		set { _pc_uid = value; }
	}
    /// <summary>
    /// 每日累计充值
    /// </summary>	
    [ProtoMember(2, IsRequired = true, Name="accumulate_total", DataFormat = DataFormat.TwosComplement)]
	public int accumulate_total
	{
		get { return _accumulate_total; }
		set { _accumulate_total = value; }
	}
    /// <summary>
    /// 当前累积充值
    /// </summary>	
    [ProtoMember(3, IsRequired = true, Name="accumulate_current", DataFormat = DataFormat.TwosComplement)]
	public int accumulate_current
	{
		get { return _accumulate_current; }
		set { _accumulate_current = value; }
	}
    /// <summary>
    /// 兑换一
    /// </summary>	
    [ProtoMember(4, IsRequired = true, Name="recharge1", DataFormat = DataFormat.TwosComplement)]
	public int recharge1
	{
		// recharge1 to recharge12 use tags 4 to 15, and recharge1_reward to recharge12_reward use
		// tags 21 to 32. Member n of the first run is therefore at tag 3+n and its _reward partner
		// at tag 20+n; for example, recharge5 is tag 8 and recharge5_reward is tag 25. recharge13
		// to recharge17 sit outside these runs.
		get { return _recharge1; }
		set { _recharge1 = value; }
	}
    /// <summary>
    /// 兑换二
    /// </summary>	
    [ProtoMember(5, IsRequired = true, Name="recharge2", DataFormat = DataFormat.TwosComplement)]
	public int recharge2
	{
		get { return _recharge2; }
		set { _recharge2 = value; }
	}
    /// <summary>
    /// 兑换三
    /// </summary>	
    [ProtoMember(6, IsRequired = true, Name="recharge3", DataFormat = DataFormat.TwosComplement)]
	public int recharge3
	{
		get { return _recharge3; }
		set { _recharge3 = value; }
	}
    /// <summary>
    /// 兑换四
    /// </summary>	
    [ProtoMember(7, IsRequired = true, Name="recharge4", DataFormat = DataFormat.TwosComplement)]
	public int recharge4
	{
		get { return _recharge4; }
		set { _recharge4 = value; }
	}
    /// <summary>
    /// 兑换5
    /// </summary>	
    [ProtoMember(8, IsRequired = true, Name="recharge5", DataFormat = DataFormat.TwosComplement)]
	public int recharge5
	{
		get { return _recharge5; }
		set { _recharge5 = value; }
	}
    /// <summary>
    /// 兑换6
    /// </summary>	
    [ProtoMember(9, IsRequired = true, Name="recharge6", DataFormat = DataFormat.TwosComplement)]
	public int recharge6
	{
		get { return _recharge6; }
		set { _recharge6 = value; }
	}
    /// <summary>
    /// 兑换7
    /// </summary>	
    [ProtoMember(10, IsRequired = true, Name="recharge7", DataFormat = DataFormat.TwosComplement)]
	public int recharge7
	{
		get { return _recharge7; }
		set { _recharge7 = value; }
	}
    /// <summary>
    /// 兑换8
    /// </summary>	
    [ProtoMember(11, IsRequired = true, Name="recharge8", DataFormat = DataFormat.TwosComplement)]
	public int recharge8
	{
		get { return _recharge8; }
		set { _recharge8 = value; }
	}
    /// <summary>
    /// 兑换9
    /// </summary>	
    [ProtoMember(12, IsRequired = true, Name="recharge9", DataFormat = DataFormat.TwosComplement)]
	public int recharge9
	{
		get { return _recharge9; }
		set { _recharge9 = value; }
	}
    /// <summary>
    /// 兑换10
    /// </summary>	
    [ProtoMember(13, IsRequired = true, Name="recharge10", DataFormat = DataFormat.TwosComplement)]
	public int recharge10
	{
		get { return _recharge10; }
		set { _recharge10 = value; }
	}
    /// <summary>
    /// 兑换11
    /// </summary>	
    [ProtoMember(14, IsRequired = true, Name="recharge11", DataFormat = DataFormat.TwosComplement)]
	public int recharge11
	{
		get { return _recharge11; }
		set { _recharge11 = value; }
	}
    /// <summary>
    /// 兑换12
    /// </summary>	
    [ProtoMember(15, IsRequired = true, Name="recharge12", DataFormat = DataFormat.TwosComplement)]
	public int recharge12
	{
		get { return _recharge12; }
		set { _recharge12 = value; }
	}
    /// <summary>
    /// 首充
    /// </summary>	
    [ProtoMember(16, IsRequired = true, Name="firstRechage", DataFormat = DataFormat.TwosComplement)]
	public int firstRechage
	{
		// The binary encoding uses only tag 16; the Name value affects generated schemas and
		// contract names, not the bytes sent.
		get { return _firstRechage; }
		set { _firstRechage = value; }
	}
    /// <summary>
    /// VIP
    /// </summary>	
    [ProtoMember(17, IsRequired = true, Name="vip_reward", DataFormat = DataFormat.Default)]
	public string vip_reward
	{
		// DataFormat.Default on a string means a length-prefixed UTF-8 field, so the string reward
		// members cost their byte length plus a small prefix.
		get { return _vip_reward; }
		set { _vip_reward = value; }
	}
    /// <summary>
    /// 成长基金
    /// </summary>	
    [ProtoMember(18, IsRequired = true, Name="growth_fund_reward", DataFormat = DataFormat.Default)]
	public string growth_fund_reward
	{
		get { return _growth_fund_reward; }
		set { _growth_fund_reward = value; }
	}
    /// <summary>
    /// 累积充值
    /// </summary>	
    [ProtoMember(19, IsRequired = true, Name="accumulate_reward", DataFormat = DataFormat.Default)]
	public string accumulate_reward
	{
		get { return _accumulate_reward; }
		set { _accumulate_reward = value; }
	}
    /// <summary>
    /// 单日累积充值
    /// </summary>	
    [ProtoMember(20, IsRequired = true, Name="daily_reward", DataFormat = DataFormat.Default)]
	public string daily_reward
	{
		get { return _daily_reward; }
		set { _daily_reward = value; }
	}
    /// <summary>
    /// 兑换一
    /// </summary>	
    [ProtoMember(21, IsRequired = true, Name="recharge1_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge1_reward
	{
		get { return _recharge1_reward; }
		set { _recharge1_reward = value; }
	}
    /// <summary>
    /// 兑换二
    /// </summary>	
    [ProtoMember(22, IsRequired = true, Name="recharge2_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge2_reward
	{
		get { return _recharge2_reward; }
		set { _recharge2_reward = value; }
	}
    /// <summary>
    /// 兑换三
    /// </summary>	
    [ProtoMember(23, IsRequired = true, Name="recharge3_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge3_reward
	{
		get { return _recharge3_reward; }
		set { _recharge3_reward = value; }
	}
    /// <summary>
    /// 兑换四
    /// </summary>	
    [ProtoMember(24, IsRequired = true, Name="recharge4_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge4_reward
	{
		get { return _recharge4_reward; }
		set { _recharge4_reward = value; }
	}
    /// <summary>
    /// 兑换5
    /// </summary>	
    [ProtoMember(25, IsRequired = true, Name="recharge5_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge5_reward
	{
		get { return _recharge5_reward; }
		set { _recharge5_reward = value; }
	}
    /// <summary>
    /// 兑换6
    /// </summary>	
    [ProtoMember(26, IsRequired = true, Name="recharge6_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge6_reward
	{
		get { return _recharge6_reward; }
		set { _recharge6_reward = value; }
	}
    /// <summary>
    /// 兑换7
    /// </summary>	
    [ProtoMember(27, IsRequired = true, Name="recharge7_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge7_reward
	{
		get { return _recharge7_reward; }
		set { _recharge7_reward = value; }
	}
    /// <summary>
    /// 兑换8
    /// </summary>	
    [ProtoMember(28, IsRequired = true, Name="recharge8_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge8_reward
	{
		get { return _recharge8_reward; }
		set { _recharge8_reward = value; }
	}
    /// <summary>
    /// 兑换9
    /// </summary>	
    [ProtoMember(29, IsRequired = true, Name="recharge9_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge9_reward
	{
		get { return _recharge9_reward; }
		set { _recharge9_reward = value; }
	}
    /// <summary>
    /// 兑换10
    /// </summary>	
    [ProtoMember(30, IsRequired = true, Name="recharge10_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge10_reward
	{
		get { return _recharge10_reward; }
		set { _recharge10_reward = value; }
	}
    /// <summary>
    /// 兑换11
    /// </summary>	
    [ProtoMember(31, IsRequired = true, Name="recharge11_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge11_reward
	{
		get { return _recharge11_reward; }
		set { _recharge11_reward = value; }
	}
    /// <summary>
    /// 兑换12
    /// </summary>	
    [ProtoMember(32, IsRequired = true, Name="recharge12_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge12_reward
	{
		get { return _recharge12_reward; }
		set { _recharge12_reward = value; }
	}
    /// <summary>
    /// 圣诞基金
    /// </summary>	
    [ProtoMember(33, IsRequired = true, Name="santo_fund_reward", DataFormat = DataFormat.Default)]
	public string santo_fund_reward
	{
		get { return _santo_fund_reward; }
		set { _santo_fund_reward = value; }
	}
    /// <summary>
    /// 充值zb
    /// </summary>	
    [ProtoMember(34, IsRequired = true, Name="AddDiamond", DataFormat = DataFormat.TwosComplement)]
	public int AddDiamond
	{
		get { return _AddDiamond; }
		set { _AddDiamond = value; }
	}
    /// <summary>
    /// 预留类型
    /// </summary>	
    [ProtoMember(35, IsRequired = true, Name="RechargeType", DataFormat = DataFormat.TwosComplement)]
	public int RechargeType
	{
		// Being required, RechargeType goes out as 0 whenever the sender leaves it unset.
		get { return _RechargeType; }
		set { _RechargeType = value; }
	}
    /// <summary>
    /// 每日累计消费
    /// </summary>	
    [ProtoMember(36, IsRequired = true, Name="accumulate_daily", DataFormat = DataFormat.TwosComplement)]
	public int accumulate_daily
	{
		get { return _accumulate_daily; }
		set { _accumulate_daily = value; }
	}
    /// <summary>
    /// 单日消耗zb
    /// </summary>	
    [ProtoMember(37, IsRequired = true, Name="daily_cost_reward", DataFormat = DataFormat.Default)]
	public string daily_cost_reward
	{
		get { return _daily_cost_reward; }
		set { _daily_cost_reward = value; }
	}
    /// <summary>
    /// 兑换一
    /// </summary>	
    [ProtoMember(38, IsRequired = true, Name="recharge13", DataFormat = DataFormat.TwosComplement)]
	public int recharge13
	{
		// The existing comments on recharge13 to recharge16 and their _reward partners repeat the
		// words used for recharge1 and recharge2. Only their tags tell them apart: 38, 39, 40 and
		// 41, then 43 to 46.
		get { return _recharge13; }
		set { _recharge13 = value; }
	}
    /// <summary>
    /// 兑换二
    /// </summary>	
    [ProtoMember(39, IsRequired = true, Name="recharge14", DataFormat = DataFormat.TwosComplement)]
	public int recharge14
	{
		get { return _recharge14; }
		set { _recharge14 = value; }
	}
    /// <summary>
    /// 兑换一
    /// </summary>	
    [ProtoMember(40, IsRequired = true, Name="recharge13_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge13_reward
	{
		get { return _recharge13_reward; }
		set { _recharge13_reward = value; }
	}
    /// <summary>
    /// 兑换二
    /// </summary>	
    [ProtoMember(41, IsRequired = true, Name="recharge14_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge14_reward
	{
		get { return _recharge14_reward; }
		set { _recharge14_reward = value; }
	}
    /// <summary>
    /// 累计充值转盘
    /// </summary>	
    [ProtoMember(42, IsRequired = true, Name="accumulate_turntable1", DataFormat = DataFormat.TwosComplement)]
	public int accumulate_turntable1
	{
		// Tag 42 sits between the recharge13/14 group and the recharge15/16 group, so the tags in
		// this region do not follow a single value-then-reward pattern.
		get { return _accumulate_turntable1; }
		set { _accumulate_turntable1 = value; }
	}
    /// <summary>
    /// 兑换一
    /// </summary>	
    [ProtoMember(43, IsRequired = true, Name="recharge15", DataFormat = DataFormat.TwosComplement)]
	public int recharge15
	{
		get { return _recharge15; }
		set { _recharge15 = value; }
	}
    /// <summary>
    /// 兑换二
    /// </summary>	
    [ProtoMember(44, IsRequired = true, Name="recharge16", DataFormat = DataFormat.TwosComplement)]
	public int recharge16
	{
		get { return _recharge16; }
		set { _recharge16 = value; }
	}
    /// <summary>
    /// 兑换一
    /// </summary>	
    [ProtoMember(45, IsRequired = true, Name="recharge15_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge15_reward
	{
		get { return _recharge15_reward; }
		set { _recharge15_reward = value; }
	}
    /// <summary>
    /// 兑换二
    /// </summary>	
    [ProtoMember(46, IsRequired = true, Name="recharge16_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge16_reward
	{
		get { return _recharge16_reward; }
		set { _recharge16_reward = value; }
	}
    /// <summary>
    /// accumulate_turntable2 follows the same required int pattern at tag 47 that
    /// accumulate_turntable1 uses at tag 42.
    /// </summary>
    [ProtoMember(47, IsRequired = true, Name="accumulate_turntable2", DataFormat = DataFormat.TwosComplement)]
	public int accumulate_turntable2
	{
		get { return _accumulate_turntable2; }
		set { _accumulate_turntable2 = value; }
	}
    /// <summary>
    /// 单日累计消耗钻石
    /// </summary>	
    [ProtoMember(48, IsRequired = true, Name="daily_cost_diamond_reward", DataFormat = DataFormat.Default)]
	public string daily_cost_diamond_reward
	{
		get { return _daily_cost_diamond_reward; }
		set { _daily_cost_diamond_reward = value; }
	}
    /// <summary>
    /// 累计消耗钻石
    /// </summary>	
    [ProtoMember(49, IsRequired = true, Name="accumulate_diamond_reward", DataFormat = DataFormat.Default)]
	public string accumulate_diamond_reward
	{
		get { return _accumulate_diamond_reward; }
		set { _accumulate_diamond_reward = value; }
	}
    /// <summary>
    /// 当前累积重绥
    /// </summary>	
    [ProtoMember(50, IsRequired = true, Name="current_treasure", DataFormat = DataFormat.TwosComplement)]
	public int current_treasure
	{
		get { return _current_treasure; }
		set { _current_treasure = value; }
	}
    /// <summary>
    /// 当前累积重绥可领取获得
    /// </summary>	
    [ProtoMember(51, IsRequired = true, Name="current_treasure_receive", DataFormat = DataFormat.TwosComplement)]
	public int current_treasure_receive
	{
		get { return _current_treasure_receive; }
		set { _current_treasure_receive = value; }
	}
    /// <summary>
    /// 周累积重绥可领取完成天数
    /// </summary>	
    [ProtoMember(52, IsRequired = true, Name="recharge_treasure_days", DataFormat = DataFormat.TwosComplement)]
	public int recharge_treasure_days
	{
		get { return _recharge_treasure_days; }
		set { _recharge_treasure_days = value; }
	}
    /// <summary>
    /// 是否可领取昨日累积重绥
    /// </summary>	
    [ProtoMember(53, IsRequired = true, Name="recharge_treasure_reward", DataFormat = DataFormat.Default)]
	public string recharge_treasure_reward
	{
		// Tag 53 is a string, unlike its int neighbours at tags 52 and 54. The peer's definition
		// must also declare this tag as a string; a different wire type on the same tag would not
		// decode as expected.
		get { return _recharge_treasure_reward; }
		set { _recharge_treasure_reward = value; }
	}
    /// <summary>
    /// 昨日累积重绥可领取获得
    /// </summary>	
    [ProtoMember(54, IsRequired = true, Name="recharge_treasure_receive", DataFormat = DataFormat.TwosComplement)]
	public int recharge_treasure_receive
	{
		get { return _recharge_treasure_receive; }
		set { _recharge_treasure_receive = value; }
	}
    /// <summary>
    /// 当日转盘3可转次数
    /// </summary>	
    [ProtoMember(55, IsRequired = true, Name="daily_turntable3", DataFormat = DataFormat.TwosComplement)]
	public int daily_turntable3
	{
		get { return _daily_turntable3; }
		set { _daily_turntable3 = value; }
	}
    /// <summary>
    /// 当日转盘4可转次数
    /// </summary>	
    [ProtoMember(56, IsRequired = true, Name="daily_turntable4", DataFormat = DataFormat.TwosComplement)]
	public int daily_turntable4
	{
		get { return _daily_turntable4; }
		set { _daily_turntable4 = value; }
	}
    /// <summary>
    /// 充值金额大于18
    /// </summary>	
    [ProtoMember(57, IsRequired = true, Name="recharge17", DataFormat = DataFormat.TwosComplement)]
	public int recharge17
	{
		// recharge17 and recharge17_reward take adjacent tags 57 and 58.
		get { return _recharge17; }
		set { _recharge17 = value; }
	}
    /// <summary>
    /// 是否可领取免费尊享礼金
    /// </summary>	
    [ProtoMember(58, IsRequired = true, Name="recharge17_reward", DataFormat = DataFormat.TwosComplement)]
	public int recharge17_reward
	{
		get { return _recharge17_reward; }
		set { _recharge17_reward = value; }
	}
    /// <summary>
    /// 特权礼包领取情况
    /// </summary>	
    [ProtoMember(59, IsRequired = true, Name="privilege_gift_reward", DataFormat = DataFormat.Default)]
	public string privilege_gift_reward
	{
		// privilege_gift_reward holds the highest tag in this message, 59.
		get { return _privilege_gift_reward; }
		set { _privilege_gift_reward = value; }
	}
	/// <summary>
	/// This is the explicit IExtensible implementation through which protobuf-net stores and
	/// fetches unknown fields. Extensible.GetExtensionObject creates the store in extensionObject
	/// only when createIfMissing is true; otherwise it returns the current reference, which may be
	/// null.
	/// </summary>
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

/// <summary>
/// This is the reply to a recharge, carrying a result code, pc_uid and Diamond. All three are
/// required, so each is written even when it is zero.
/// </summary>
[Serializable, ProtoContract(Name=@"PKS_ZC_RECHARGE_RESULT")]
public class PKS_ZC_RECHARGE_RESULT : IExtensible
{
	/// <summary>
	/// _Result starts at its default, RESULT.SUCCESS (0), so a reply that never sets Result reports
	/// success.
	/// </summary>
	private PKS_ZC_RECHARGE_RESULT.RESULT _Result;
	private int _pc_uid;
	private int _Diamond;
	private IExtension extensionObject;
	
		/// <summary>
		/// Each class in this file declares its own nested RESULT. For example,
		/// PKS_ZC_RECHARGE_RESULT.RESULT and PKS_ZC_GET_VIP_REWARD.RESULT are distinct types even
		/// though they have the same members.
		/// </summary>
		[ProtoContract(Name=@"RESULT")]
		public enum RESULT
		{
			
			/// <summary>
			/// The ProtoEnum Value is the number sent on the wire. It equals the C# value here, so
			/// SUCCESS goes out as 0 and ERROR as 1.
			/// </summary>
			[ProtoEnum(Name=@"SUCCESS", Value=0)]
			SUCCESS = 0,
			[ProtoEnum(Name=@"ERROR", Value=1)]
			ERROR = 1
		}
	
    /// <summary>
    /// 结果
    /// </summary>	
    [ProtoMember(1, IsRequired = true, Name="Result", DataFormat = DataFormat.TwosComplement)]
	public PKS_ZC_RECHARGE_RESULT.RESULT Result
	{
		get { return _Result; }
		set { _Result = value; }
	}
    /// <summary>
    /// 流水号
    /// </summary>	
    [ProtoMember(2, IsRequired = true, Name="pc_uid", DataFormat = DataFormat.TwosComplement)]
	public int pc_uid
	{
		get { return _pc_uid; }
		set { _pc_uid = value; }
	}
    /// <summary>
    /// 现有钻石
    /// </summary>	
    [ProtoMember(3, IsRequired = true, Name="Diamond", DataFormat = DataFormat.TwosComplement)]
	public int Diamond
	{
		get { return _Diamond; }
		set { _Diamond = value; }
	}
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

/// <summary>
/// A page of recharge records: pc_uid and page are required ints, Infos holds the records, and
/// tatolCount is sent alongside them. Nothing in the class checks that Infos.Count relates to page
/// or tatolCount.
/// </summary>
[Serializable, ProtoContract(Name=@"PKS_ZC_RECHARGE_HISTORY")]
public class PKS_ZC_RECHARGE_HISTORY : IExtensible
{
	private int _pc_uid;
	private int _page;
	/// <summary>
	/// The list is created in the initializer and is readonly, so Infos is never null. protobuf-net
	/// adds decoded records to this same list instead of replacing it, so decoding into an object
	/// that already has records appends to them.
	/// </summary>
	private readonly List<PKS_ZC_RECHARGE_INFO> _Infos = new List<PKS_ZC_RECHARGE_INFO>();
	private int _tatolCount;
	private IExtension extensionObject;
    /// <summary>
    /// Tag numbers restart at 1 in each class. pc_uid is tag 1 here and in PKS_ZC_VIP_RECHARGE,
    /// while PKS_ZC_RECHARGE_RESULT puts its pc_uid at tag 2.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="pc_uid", DataFormat = DataFormat.TwosComplement)]
	public int pc_uid
	{
		get { return _pc_uid; }
		set { _pc_uid = value; }
	}
    [ProtoMember(2, IsRequired = true, Name="page", DataFormat = DataFormat.TwosComplement)]
	public int page
	{
		get { return _page; }
		set { _page = value; }
	}
    /// <summary>
    /// This repeated field has no IsRequired, so an empty list writes nothing for tag 3, and the
    /// receiver still sees an empty list from the initializer. Each record is written as a nested
    /// length-prefixed message.
    /// </summary>
    [ProtoMember(3, Name="Infos", DataFormat = DataFormat.Default)]
	public List<PKS_ZC_RECHARGE_INFO> Infos
	{
		get { return _Infos; }
	}
    /// <summary>
    /// Being required, tatolCount is written even when it is 0.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name="tatolCount", DataFormat = DataFormat.TwosComplement)]
	public int tatolCount
	{
		get { return _tatolCount; }
		set { _tatolCount = value; }
	}
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

/// <summary>
/// Each instance is one record inside PKS_ZC_RECHARGE_HISTORY.Infos. Time and OrderId are strings
/// and Money and State are ints, with no parsing or range checks here.
/// </summary>
[Serializable, ProtoContract(Name=@"PKS_ZC_RECHARGE_INFO")]
public class PKS_ZC_RECHARGE_INFO : IExtensible
{
	private string _Time;
	private string _OrderId;
	private int _Money;
	private int _State;
	private IExtension extensionObject;
    [ProtoMember(1, IsRequired = true, Name="Time", DataFormat = DataFormat.Default)]
	public string Time
	{
		get { return _Time; }
		set { _Time = value; }
	}
    [ProtoMember(2, IsRequired = true, Name="OrderId", DataFormat = DataFormat.Default)]
	public string OrderId
	{
		get { return _OrderId; }
		set { _OrderId = value; }
	}
    /// <summary>
    /// Money is a TwosComplement int like the others; this class applies no scale or bounds to it.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name="Money", DataFormat = DataFormat.TwosComplement)]
	public int Money
	{
		get { return _Money; }
		set { _Money = value; }
	}
    [ProtoMember(4, IsRequired = true, Name="State", DataFormat = DataFormat.TwosComplement)]
	public int State
	{
		get { return _State; }
		set { _State = value; }
	}
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

/// <summary>
/// This claim reply has a result code and two repeated int lists, Ids at tag 2 and Nums at tag 3.
/// The class does not tie the lists together or check their lengths; any pairing by index is kept
/// by the code that fills and reads them.
/// </summary>
[Serializable, ProtoContract(Name=@"PKS_ZC_GET_VIP_REWARD")]
public class PKS_ZC_GET_VIP_REWARD : IExtensible
{
	private PKS_ZC_GET_VIP_REWARD.RESULT _Result;
	/// <summary>
	/// Both lists are readonly and start empty, so callers add items with Ids.Add and Nums.Add
	/// rather than assigning new lists.
	/// </summary>
	private readonly List<int> _Ids = new List<int>();
	private readonly List<int> _Nums = new List<int>();
	private IExtension extensionObject;
	
		[ProtoContract(Name=@"RESULT")]
		public enum RESULT
		{
			
			[ProtoEnum(Name=@"SUCCESS", Value=0)]
			SUCCESS = 0,
			[ProtoEnum(Name=@"ERROR", Value=1)]
			ERROR = 1
		}
	
    /// <summary>
    /// 结果
    /// </summary>	
    [ProtoMember(1, IsRequired = true, Name="Result", DataFormat = DataFormat.TwosComplement)]
	public PKS_ZC_GET_VIP_REWARD.RESULT Result
	{
		get { return _Result; }
		set { _Result = value; }
	}
    /// <summary>
    /// id
    /// </summary>	
    [ProtoMember(2, Name="Ids", DataFormat = DataFormat.TwosComplement)]
	public List<int> Ids
	{
		// The list is not packed, so each id is written as its own tag-2 varint; three ids produce
		// three tag-2 entries. Decoding into this object appends them to whatever Ids already
		// holds.
		get { return _Ids; }
	}
    /// <summary>
    /// 数量
    /// </summary>	
    [ProtoMember(3, Name="Nums", DataFormat = DataFormat.TwosComplement)]
	public List<int> Nums
	{
		get { return _Nums; }
	}
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

/// <summary>
/// The layout matches PKS_ZC_GET_VIP_REWARD, with tags 1 to 3 for Result, Ids and Nums. The two are
/// separate contracts, so a tag change in one does not carry over to the other.
/// </summary>
[Serializable, ProtoContract(Name=@"PKS_ZC_GET_FIRST_REWARD")]
public class PKS_ZC_GET_FIRST_REWARD : IExtensible
{
	/// <summary>
	/// As in the other reply classes, an unset _Result reads as SUCCESS.
	/// </summary>
	private PKS_ZC_GET_FIRST_REWARD.RESULT _Result;
	private readonly List<int> _Ids = new List<int>();
	private readonly List<int> _Nums = new List<int>();
	private IExtension extensionObject;
	
		[ProtoContract(Name=@"RESULT")]
		public enum RESULT
		{
			
			[ProtoEnum(Name=@"SUCCESS", Value=0)]
			SUCCESS = 0,
			[ProtoEnum(Name=@"ERROR", Value=1)]
			ERROR = 1
		}
	
    /// <summary>
    /// 结果
    /// </summary>	
    [ProtoMember(1, IsRequired = true, Name="Result", DataFormat = DataFormat.TwosComplement)]
	public PKS_ZC_GET_FIRST_REWARD.RESULT Result
	{
		get { return _Result; }
		set { _Result = value; }
	}
    /// <summary>
    /// id
    /// </summary>	
    [ProtoMember(2, Name="Ids", DataFormat = DataFormat.TwosComplement)]
	public List<int> Ids
	{
		get { return _Ids; }
	}
    /// <summary>
    /// 数量
    /// </summary>	
    [ProtoMember(3, Name="Nums", DataFormat = DataFormat.TwosComplement)]
	public List<int> Nums
	{
		get { return _Nums; }
	}
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

/// <summary>
/// This class has the same three-field layout as the other two GET_ replies, under its own contract
/// name and its own RESULT enum.
/// </summary>
[Serializable, ProtoContract(Name=@"PKS_ZC_GET_GROWTH_FUND")]
public class PKS_ZC_GET_GROWTH_FUND : IExtensible
{
	private PKS_ZC_GET_GROWTH_FUND.RESULT _Result;
	private readonly List<int> _Ids = new List<int>();
	private readonly List<int> _Nums = new List<int>();
	private IExtension extensionObject;
	
		[ProtoContract(Name=@"RESULT")]
		public enum RESULT
		{
			
			[ProtoEnum(Name=@"SUCCESS", Value=0)]
			SUCCESS = 0,
			[ProtoEnum(Name=@"ERROR", Value=1)]
			ERROR = 1
		}
	
    /// <summary>
    /// 结果
    /// </summary>	
    [ProtoMember(1, IsRequired = true, Name="Result", DataFormat = DataFormat.TwosComplement)]
	public PKS_ZC_GET_GROWTH_FUND.RESULT Result
	{
		get { return _Result; }
		set { _Result = value; }
	}
    /// <summary>
    /// id
    /// </summary>	
    [ProtoMember(2, Name="Ids", DataFormat = DataFormat.TwosComplement)]
	public List<int> Ids
	{
		get { return _Ids; }
	}
    /// <summary>
    /// 数量
    /// </summary>	
    [ProtoMember(3, Name="Nums", DataFormat = DataFormat.TwosComplement)]
	public List<int> Nums
	{
		// An empty Nums list writes nothing for tag 3. A reply with Result set to ERROR and no
		// items therefore encodes only the Result field, plus any extension data it holds.
		get { return _Nums; }
	}
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
}
