/*
 * Declares the protobuf-net contract PKS_CZ_CHARACTER_PET: required isExist and owner_instance_id,
 * plus an optional pet_uid.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_CHARACTER_PET")]
	public class PKS_CZ_CHARACTER_PET : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The field order differs from PKS_CZ_CHARACTER_APC: isExist is tag 1 here, not tag 2.
		/// </summary>
		private bool _isExist;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="isExist", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool isExist
		{
			get { return this._isExist; }
			set { this._isExist = value; }
		}
		private int _owner_instance_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="owner_instance_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int owner_instance_id
		{
			get { return this._owner_instance_id; }
			set { this._owner_instance_id = value; }
		}
		/// <summary>
		/// A ulong with TwosComplement is a plain unsigned varint; as the one optional field, a
		/// pet_uid of 0 is left off the wire.
		/// </summary>
		private ulong _pet_uid;
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="pet_uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong pet_uid
		{
			get { return this._pet_uid; }
			set { this._pet_uid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
