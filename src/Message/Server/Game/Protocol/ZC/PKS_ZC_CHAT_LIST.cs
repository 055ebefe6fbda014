/*
 * Wraps PKS_ZC_CHAT_INFO records as repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_CHAT_LIST")]
	public class PKS_ZC_CHAT_LIST : IExtensible
	{
		private readonly List<PKS_ZC_CHAT_INFO> _list = new List<PKS_ZC_CHAT_INFO>();
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// Getter-only and created with the object, so deserialization and callers add to it in
		/// place; an empty list writes no bytes.
		/// </summary>
		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_CHAT_INFO> list
		{
			get
			{
				return this._list;
			}
		}
	}
}
