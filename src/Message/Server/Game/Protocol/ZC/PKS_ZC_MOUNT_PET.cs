/*
 * Describes one mount as six required fields: type id, level, equip index, a 64-bit Uid, an
 * instance id and an IsExist flag held as an int. Every field is written on each encode, so an
 * instance with nothing set still encodes six zeros.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// One mount of the character; EquipIndex is -1 when not equipped.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_MOUNT_PET")]
	public class PKS_ZC_MOUNT_PET : global::ProtoBuf.IExtensible
	{
		private int _TypeId;
		/// <summary>
		/// TypeId and Level are plain int varints. A level of 0 is still written, because the field
		/// is required.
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
		private int _EquipIndex;
		/// <summary>
		/// Twos-complement encoding sign-extends -1 to 64 bits and writes it as a ten-byte varint,
		/// while 0 to 127 take one byte. An unequipped mount therefore costs nine bytes more than
		/// one in index 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="EquipIndex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int EquipIndex
		{
			get { return this._EquipIndex; }
			set { this._EquipIndex = value; }
		}
		private ulong _Uid;
		/// <summary>
		/// Uid is a ulong written as an unsigned varint. For example, 300 encodes as AC 02, and
		/// values of 2^63 or more need ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="Uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong Uid
		{
			get { return this._Uid; }
			set { this._Uid = value; }
		}
		private int _InstanceId;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="InstanceId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int InstanceId
		{
			get { return this._InstanceId; }
			set { this._InstanceId = value; }
		}
		private int _IsExist;
		/// <summary>
		/// IsExist is an int rather than a bool, so the wire allows any value. Only its integer
		/// encoding is fixed here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="IsExist", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsExist
		{
			get { return this._IsExist; }
			set { this._IsExist = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
