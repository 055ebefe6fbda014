/*
 * Carries a receivedHeart count under tag 1, a repeated list of HeartInfo entries under tag 2 and
 * a uid under tag 3. Each HeartInfo is a nested contract holding a uid, a name and two flags,
 * received and sentBack, all of them required.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_HEART_LIST")]
	public class PKS_ZC_HEART_LIST : global::ProtoBuf.IExtensible
	{
		
		private int _receivedHeart;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="receivedHeart", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int receivedHeart
		{
			get { return this._receivedHeart; }
			set { this._receivedHeart = value; }
		}
		/// <summary>
		/// The list has no setter: deserialization appends HeartInfo entries to it, and an empty
		/// list writes nothing for tag 2.
		/// </summary>
		private readonly List<HeartInfo> _heartList = new List<HeartInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="heartList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<HeartInfo> heartList
		{
			get { return this._heartList; }
		}
		private int _uid;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HeartInfo")]
		public class HeartInfo : global::ProtoBuf.IExtensible
		{
			
			/// <summary>
			/// This uid is tag 1 of HeartInfo, separate from the outer message's uid at tag 3,
			/// because each contract numbers its fields on its own.
			/// </summary>
			private int _uid;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public int uid
			{
				get { return this._uid; }
				set { this._uid = value; }
			}
			private string _name;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public string name
			{
				get { return this._name; }
				set { this._name = value; }
			}
			private bool _received;
			/// <summary>
			/// Both flags are written even when false, so every entry carries tags 3 and 4.
			/// </summary>
			[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="received", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public bool received
			{
				get { return this._received; }
				set { this._received = value; }
			}
			private bool _sentBack;
			[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="sentBack", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public bool sentBack
			{
				get { return this._sentBack; }
				set { this._sentBack = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
		}
		/// <summary>
		/// This is the extension store of the outer message, distinct from the one each HeartInfo
		/// entry keeps for itself.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
