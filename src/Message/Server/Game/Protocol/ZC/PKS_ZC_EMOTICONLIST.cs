/*
 * Carries a batch of PKS_ZC_EMOTICON entries as repeated field 1, each written as a
 * length-prefixed nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_EMOTICONLIST")]
	public class PKS_ZC_EMOTICONLIST : IExtensible
	{
		/// <summary>
		/// Readonly, so the list instance lives as long as the message; a parsed message adds
		/// entries here rather than replacing it.
		/// </summary>
		private readonly List<PKS_ZC_EMOTICON> _emoticonList = new List<PKS_ZC_EMOTICON>();
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, Name="emoticonList", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_EMOTICON> emoticonList
		{
			get
			{
				return this._emoticonList;
			}
		}
	}
}
