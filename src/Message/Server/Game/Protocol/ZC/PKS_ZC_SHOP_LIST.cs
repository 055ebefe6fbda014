/*
 * Bundles any number of PKS_ZC_OPEN_SHOP entries into one message, each written as a
 * length-delimited sub-message under tag 1.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_SHOP_LIST")]
	public class PKS_ZC_SHOP_LIST : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is created empty with the object and is only appended to during reading; the
		/// readonly field means it is never replaced.
		/// </summary>
		private readonly List<PKS_ZC_OPEN_SHOP> _ShopList = new List<PKS_ZC_OPEN_SHOP>();
		[global::ProtoBuf.ProtoMember(1, Name="ShopList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_OPEN_SHOP> ShopList
		{
			get { return this._ShopList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
