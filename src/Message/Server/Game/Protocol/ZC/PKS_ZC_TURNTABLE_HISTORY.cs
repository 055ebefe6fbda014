/*
 * Pairs a Group number with a list of PKS_ZC_TURNTABLE_ITEM entries. Each entry holds a name and
 * an id.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_TURNTABLE_HISTORY")]
	public class PKS_ZC_TURNTABLE_HISTORY : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This field has no IsRequired, so a Group of 0 is not written and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="Group", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Group { get; set; }
		/// <summary>
		/// The list is readonly and created together with the object. Items has no setter, so
		/// decoded entries are appended to this instance.
		/// </summary>
		private readonly List<PKS_ZC_TURNTABLE_ITEM> _Items = new List<PKS_ZC_TURNTABLE_ITEM>();
		[global::ProtoBuf.ProtoMember(2, Name="Items", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_TURNTABLE_ITEM> Items { get { return _Items; } }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
