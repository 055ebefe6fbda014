/*
 * Protobuf message wrapping one PKS_ZC_CAMP_RANKING as field 1, which nests a camp id and its
 * candidate list.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CAMP_LEADERBOARD")]
	public class PKS_ZC_CAMP_LEADERBOARD : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A reference with no default, so Ranking stays null when field 1 is absent.
		/// </summary>
		[ProtoMember(1, Name="Ranking")]
		public PKS_ZC_CAMP_RANKING Ranking { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
