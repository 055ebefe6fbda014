/*
 * Carries a single required bool under tag 1. Because the field is required, false is still
 * written, so a receiver always finds the field present in the payload.
 */
using System;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_HAS_NEW_HEART")]
	public class PKS_ZC_HAS_NEW_HEART : global::ProtoBuf.IExtensible
	{
		private bool _hasNewHeart;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="hasNewHeart", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool hasNewHeart
		{
			get { return this._hasNewHeart; }
			set { this._hasNewHeart = value; }
		}
		/// <summary>
		/// Keeps unknown tags so they round-trip.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
