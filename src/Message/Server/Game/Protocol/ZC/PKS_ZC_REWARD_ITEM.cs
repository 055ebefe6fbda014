/*
 * Pairs a reward id with a count as two required ints, a small record that other messages can nest
 * to list several rewards.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// One reward: a Reward table id and its count.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_REWARD_ITEM")]
	public class PKS_ZC_REWARD_ITEM : global::ProtoBuf.IExtensible
	{
		private int _RewardId;
		/// <summary>
		/// Both fields are required, so a new item sends RewardId 0 and Number 0 if nothing is set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="RewardId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardId
		{
			get { return this._RewardId; }
			set { this._RewardId = value; }
		}
		private int _Number;
		/// <summary>
		/// Number is a signed int, and a negative count would cost ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Number", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Number
		{
			get { return this._Number; }
			set { this._Number = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
