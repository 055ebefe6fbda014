/*
 * Protobuf message holding a repeated field 1 of PKS_ZC_Coin entries.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Snapshot of the character's currencies.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_Currencies")]
	public class PKS_ZC_Currencies : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Created once and never replaced, so Currencies is never null. Decoding appends coins to
		/// it, and an empty list puts nothing on the wire.
		/// </summary>
		private readonly List<PKS_ZC_Coin> _Currencies = new List<PKS_ZC_Coin>();
		[global::ProtoBuf.ProtoMember(1, Name="Currencies", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_Coin> Currencies
		{
			get { return this._Currencies; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
