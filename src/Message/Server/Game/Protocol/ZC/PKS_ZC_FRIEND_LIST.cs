/*
 * Carries a uid under tag 1, a sentHeart count under tag 2 and a repeated list of
 * FRIEND_SIMPLE_INFO entries under tag 3.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FRIEND_LIST")]
	public class PKS_ZC_FRIEND_LIST : global::ProtoBuf.IExtensible
	{
		private int _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		/// <summary>
		/// Read-only list, filled by appending during deserialization; when it is empty, nothing is
		/// written for tag 3.
		/// </summary>
		private readonly List<FRIEND_SIMPLE_INFO> _friendList = new List<FRIEND_SIMPLE_INFO>();
		/// <summary>
		/// friendList is declared before sentHeart yet holds tag 3. The wire uses tag numbers, so
		/// the order of declaration has no effect on the encoding, and sentHeart stays at tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="friendList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<FRIEND_SIMPLE_INFO> friendList
		{
			get { return this._friendList; }
		}
		private int _sentHeart;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="sentHeart", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int sentHeart
		{
			get { return this._sentHeart; }
			set { this._sentHeart = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
