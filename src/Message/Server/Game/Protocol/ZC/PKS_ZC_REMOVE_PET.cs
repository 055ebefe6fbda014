/*
 * Tells the client which pets to remove, as a repeated list of 64-bit uids at tag 1.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_REMOVE_PET")]
	public class PKS_ZC_REMOVE_PET : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and getter-only, so fill it with Add; an empty list writes nothing, and reading
		/// appends to the existing instance.
		/// </summary>
		private readonly List<ulong> _Uids = new List<ulong>();
		[global::ProtoBuf.ProtoMember(1, Name="Uids", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public List<ulong> Uids
		{
			get { return this._Uids; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
