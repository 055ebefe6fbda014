/*
 * Carries an id and two int lists, RewardIds and RewardNums, each sent as its own repeated field.
 * This type does not tie the two lists' lengths together.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_INTERACTION_UIOPEN")]
	public class PKS_ZC_INTERACTION_UIOPEN : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="id")]
		public int id { get; set; }
		/// <summary>
		/// Get-only lists are filled in place by decoding. Without IsPacked, each element gets its
		/// own tag, so three ids cost at least six bytes.
		/// </summary>
		[ProtoMember(2, Name="RewardIds")]
		public List<int> RewardIds { get; } = new List<int>();
		[ProtoMember(3, Name="RewardNums")]
		public List<int> RewardNums { get; } = new List<int>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
