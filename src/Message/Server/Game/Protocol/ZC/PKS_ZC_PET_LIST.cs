/*
 * Snapshot of a character's pet collection sent to the client: three repeated nested lists (pets,
 * pieces and mounts) plus six required counters and times for fruit and crystal. The lists are
 * getter-only and created up front, so protobuf-net fills the existing instances on read. A
 * message with no entries still yields empty lists, never null.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PET_LIST")]
	public class PKS_ZC_PET_LIST : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and getter-only, so callers add to this list rather than replace it; each
		/// element goes on the wire as its own tag 1 entry.
		/// </summary>
		private readonly List<PKS_ZC_PET> _Pets = new List<PKS_ZC_PET>();
		[global::ProtoBuf.ProtoMember(1, Name="Pets", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_PET> Pets
		{
			get { return this._Pets; }
		}
		/// <summary>
		/// Pieces reuses the PKS_ZC_PET type rather than a separate piece type.
		/// </summary>
		private readonly List<PKS_ZC_PET> _Pieces = new List<PKS_ZC_PET>();
		[global::ProtoBuf.ProtoMember(2, Name="Pieces", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_PET> Pieces
		{
			get { return this._Pieces; }
		}
		private readonly List<PKS_ZC_MOUNT_PET> _Mounts = new List<PKS_ZC_MOUNT_PET>();
		[global::ProtoBuf.ProtoMember(3, Name="Mounts", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_MOUNT_PET> Mounts
		{
			get { return this._Mounts; }
		}
		private int _FruitFreeNum;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="FruitFreeNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int FruitFreeNum
		{
			get { return this._FruitFreeNum; }
			set { this._FruitFreeNum = value; }
		}
		private int _FruitNum;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="FruitNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int FruitNum
		{
			get { return this._FruitNum; }
			set { this._FruitNum = value; }
		}
		private int _CrystalNum;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="CrystalNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int CrystalNum
		{
			get { return this._CrystalNum; }
			set { this._CrystalNum = value; }
		}
		private int _CrystalTenNum;
		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="CrystalTenNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int CrystalTenNum
		{
			get { return this._CrystalTenNum; }
			set { this._CrystalTenNum = value; }
		}
		private long _FruitTime;
		/// <summary>
		/// The times are 64-bit here, while PKS_ZC_PET_TREASURE and PKS_ZC_PET_TREASURE_REFRESH
		/// send FruitTime and CrystalTime as strings, so each message needs its own parsing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="FruitTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long FruitTime
		{
			get { return this._FruitTime; }
			set { this._FruitTime = value; }
		}
		private long _CrystalTime;
		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="CrystalTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long CrystalTime
		{
			get { return this._CrystalTime; }
			set { this._CrystalTime = value; }
		}
		/// <summary>
		/// Holds fields with unknown tags so they survive a read-then-write; the buffer is created
		/// only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
