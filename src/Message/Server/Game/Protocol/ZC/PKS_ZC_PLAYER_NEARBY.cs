/*
 * Wraps one repeated field, a list of STRANGE_SIMPLE_INFO entries under tag 1, with no other data.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PLAYER_NEARBY")]
	public class PKS_ZC_PLAYER_NEARBY : global::ProtoBuf.IExtensible
	{
		private readonly List<STRANGE_SIMPLE_INFO> _strangeList = new List<STRANGE_SIMPLE_INFO>();
		/// <summary>
		/// With no entries the message body is empty, and a reader gets an empty list instead of
		/// null, because the list exists from construction.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="strangeList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<STRANGE_SIMPLE_INFO> strangeList
		{
			get { return this._strangeList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
