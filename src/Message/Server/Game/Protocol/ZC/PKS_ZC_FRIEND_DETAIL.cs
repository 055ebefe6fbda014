/*
 * Describes one player in detail: uid, name, jobId, level and power, then hearts and friendPoint
 * counts, the weapon, headTop, headMiddle and mount ints, and root, all as required fields under
 * tags 1 to 12. Tag 13 is a repeated list of nested Equip messages, each holding an index and a
 * typeId. Tags 14 and 15 carry a myUid and an isFriend flag. Only the Equip list is optional, and
 * each message owns its own extension store for unknown tags.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FRIEND_DETAIL")]
	public class PKS_ZC_FRIEND_DETAIL : global::ProtoBuf.IExtensible
	{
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
		private string _jobId;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="jobId", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string jobId
		{
			get { return this._jobId; }
			set { this._jobId = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return this._level; }
			set { this._level = value; }
		}
		private int _power;
		/// <summary>
		/// Tag 5 here is power, while in FRIEND_SIMPLE_INFO and STRANGE_SIMPLE_INFO tag 5 is root.
		/// A payload of one contract read as the other would swap these meanings, so values must be
		/// copied by name, not by tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="power", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int power
		{
			get { return this._power; }
			set { this._power = value; }
		}
		private int _hearts;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="hearts", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int hearts
		{
			get { return this._hearts; }
			set { this._hearts = value; }
		}
		private int _friendPoint;
		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="friendPoint", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int friendPoint
		{
			get { return this._friendPoint; }
			set { this._friendPoint = value; }
		}
		private int _weapon;
		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="weapon", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int weapon
		{
			get { return this._weapon; }
			set { this._weapon = value; }
		}
		private int _headTop;
		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="headTop", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int headTop
		{
			get { return this._headTop; }
			set { this._headTop = value; }
		}
		private int _headMiddle;
		[global::ProtoBuf.ProtoMember(10, IsRequired=true, Name="headMiddle", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int headMiddle
		{
			get { return this._headMiddle; }
			set { this._headMiddle = value; }
		}
		private int _mount;
		[global::ProtoBuf.ProtoMember(11, IsRequired=true, Name="mount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int mount
		{
			get { return this._mount; }
			set { this._mount = value; }
		}
		private int _root;
		/// <summary>
		/// root sits at tag 12 here, out of step with tag 5 in the simple-info contracts.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired=true, Name="root", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int root
		{
			get { return this._root; }
			set { this._root = value; }
		}
		/// <summary>
		/// The list is created with the object and has no setter; protobuf-net appends decoded
		/// Equip entries to it, so merging into an existing instance adds to the entries already
		/// there.
		/// </summary>
		private readonly List<Equip> _equipList = new List<Equip>();
		/// <summary>
		/// This field is not required, so an empty list writes nothing. Each Equip is written as
		/// its own length-delimited entry under tag 13.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, Name="equipList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<Equip> equipList
		{
			get { return this._equipList; }
		}
		private int _myUid;
		[global::ProtoBuf.ProtoMember(14, IsRequired=true, Name="myUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int myUid
		{
			get { return this._myUid; }
			set { this._myUid = value; }
		}
		private bool _isFriend;
		[global::ProtoBuf.ProtoMember(15, IsRequired=true, Name="isFriend", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool isFriend
		{
			get { return this._isFriend; }
			set { this._isFriend = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
		/// <summary>
		/// Pairs an index with a typeId, both required ints, inside its own nested contract with
		/// its own extension store.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Equip")]
		public class Equip : global::ProtoBuf.IExtensible
		{
			private int _index;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public int index
			{
				get { return this._index; }
				set { this._index = value; }
			}
			private int _typeId;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="typeId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public int typeId
			{
				get { return this._typeId; }
				set { this._typeId = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
		}
		
	}
}
