/*
 * Carries three independent optional ints: rewardCount, totalOfflineMinuntes and offlineMinutes in
 * fields 1 to 3. Nothing here derives one from another, so the sender must keep them consistent.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_OFFLINE_REWARD_INFO")]
	public class PKS_ZC_OFFLINE_REWARD_INFO : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// None of the three is required, so any of them that is 0 is left off the wire, and the
		/// reader still sees 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="rewardCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardCount { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name="totalOfflineMinuntes", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int totalOfflineMinuntes { get; set; }
		/// <summary>
		/// The receiver relies on field numbers 2 and 3 to tell offlineMinutes from
		/// totalOfflineMinuntes, so they must not be swapped.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="offlineMinutes", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int offlineMinutes { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
