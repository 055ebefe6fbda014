/*
 * Carries two required fields, an int Id under tag 1 and an EndTime string under tag 2, and both
 * are written on every serialization.
 */
using System;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ADD_GIFT_SHOP")]
	public class PKS_ZC_ADD_GIFT_SHOP : global::ProtoBuf.IExtensible
	{
		private int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return this._Id; }
			set { this._Id = value; }
		}
		private string _EndTime;
		/// <summary>
		/// EndTime is kept as text, and nothing in this class parses it, so its format is whatever
		/// the sender writes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="EndTime", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string EndTime
		{
			get { return this._EndTime; }
			set { this._EndTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
