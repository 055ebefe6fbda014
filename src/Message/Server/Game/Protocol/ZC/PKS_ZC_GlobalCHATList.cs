/*
 * Batches PKS_ZC_GlobalCHAT messages as repeated field 1; each entry keeps its own target list and
 * enum fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_GlobalCHATList")]
	public class PKS_ZC_GlobalCHATList : IExtensible
	{
		/// <summary>
		/// Getter-only and never null; deserialization appends parsed entries to it in order.
		/// </summary>
		private readonly List<PKS_ZC_GlobalCHAT> _chatlist = new List<PKS_ZC_GlobalCHAT>();
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, Name="chatlist", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_GlobalCHAT> chatlist
		{
			get
			{
				return this._chatlist;
			}
		}
	}
}
