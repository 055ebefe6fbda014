/*
 * Wraps a list of MSG_TRANSFORM_PROP_CUR_TASK.FamilyPractice entries as repeated field 1 of a
 * protobuf-net message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_PRACTICE_INFO")]
	public class PKS_ZC_FAMILY_PRACTICE_INFO : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The element type is nested in another class. Each entry travels as a nested message, and
		/// the list starts empty rather than null.
		/// </summary>
		[ProtoMember(1, Name="list")]
		public List<MSG_TRANSFORM_PROP_CUR_TASK.FamilyPractice> list { get; set; } = new List<MSG_TRANSFORM_PROP_CUR_TASK.FamilyPractice>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
