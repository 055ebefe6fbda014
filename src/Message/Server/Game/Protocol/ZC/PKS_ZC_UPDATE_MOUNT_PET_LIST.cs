/*
 * Holds a list of PKS_ZC_MOUNT_PET records under tag 1 and nothing else.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_UPDATE_MOUNT_PET_LIST")]
	public class PKS_ZC_UPDATE_MOUNT_PET_LIST : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is created together with the object and exposed without a setter, so decoding
		/// appends each received record. An empty update leaves it empty rather than null.
		/// </summary>
		private readonly List<PKS_ZC_MOUNT_PET> _Pets = new List<PKS_ZC_MOUNT_PET>();
		[global::ProtoBuf.ProtoMember(1, Name="Pets", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_MOUNT_PET> Pets
		{
			get { return this._Pets; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
