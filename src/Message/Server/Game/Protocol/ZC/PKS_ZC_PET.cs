/*
 * Describes one pet as nine required fields covering identity, growth and equip state. Eight are
 * numeric varints and DeadTime is a string. Each field lives in a private backing field behind a
 * plain property, and PKS_ZC_PET_GAIN_EXP embeds this type to return the updated pet.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// One pet of the character.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PET")]
	public class PKS_ZC_PET : global::ProtoBuf.IExtensible
	{
		private int _TypeId;
		/// <summary>
		/// All required, so TypeId and Level are written even at 0, and an empty instance still
		/// produces every numeric tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="TypeId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int TypeId
		{
			get { return this._TypeId; }
			set { this._TypeId = value; }
		}
		private int _Level;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return this._Level; }
			set { this._Level = value; }
		}
		private int _Exp;
		/// <summary>
		/// Exp and ReinforceExp are separate counters in fields 3 and 8, and nothing here keeps
		/// them in step. An Exp of 200 encodes as the two bytes C8 01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Exp
		{
			get { return this._Exp; }
			set { this._Exp = value; }
		}
		private ulong _Uid;
		/// <summary>
		/// A ulong written as an unsigned varint. For example, a Uid of 300 encodes as AC 02, and
		/// values of 2^63 or more take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="Uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong Uid
		{
			get { return this._Uid; }
			set { this._Uid = value; }
		}
		private int _Stars;
		/// <summary>
		/// Stars, PieceCount and EquipIndex use twos-complement varints, so any negative value here
		/// costs ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="Stars", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Stars
		{
			get { return this._Stars; }
			set { this._Stars = value; }
		}
		private int _EquipIndex;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="EquipIndex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int EquipIndex
		{
			get { return this._EquipIndex; }
			set { this._EquipIndex = value; }
		}
		private int _PieceCount;
		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="PieceCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int PieceCount
		{
			get { return this._PieceCount; }
			set { this._PieceCount = value; }
		}
		private int _ReinforceExp;
		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="ReinforceExp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int ReinforceExp
		{
			get { return this._ReinforceExp; }
			set { this._ReinforceExp = value; }
		}
		private string _DeadTime;
		/// <summary>
		/// DeadTime is carried as a string, not a number, so its format is set entirely by the
		/// sender. Unlike the name in PKS_ZC_NOTIFY_PEEPED, it starts as null rather than "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="DeadTime", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string DeadTime
		{
			get { return this._DeadTime; }
			set { this._DeadTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
