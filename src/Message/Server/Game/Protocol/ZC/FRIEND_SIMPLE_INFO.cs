/*
 * Defines the protobuf-net contract for one friend entry: eleven scalar fields under tags 1 to 11,
 * each marked IsRequired so it is written even when it holds 0, false or another default.
 * PKS_ZC_FRIEND_LIST carries a repeated list of these entries under its tag 3. Tags 1 to 6 carry
 * the same types as tags 1 to 6 of STRANGE_SIMPLE_INFO, so a reader using that contract decodes
 * the shared part and keeps tags 7 to 11 in its extension object.
 */
using System;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="FRIEND_SIMPLE_INFO")]
	public class FRIEND_SIMPLE_INFO : global::ProtoBuf.IExtensible
	{
		private int _uid;
		/// <summary>
		/// TwosComplement writes the int as a plain varint: 300 takes two bytes, while any negative
		/// value, such as -1, takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		private string _name;
		/// <summary>
		/// Strings go on the wire as a length prefix followed by UTF-8 bytes.
		/// </summary>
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
		private int _root;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="root", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int root
		{
			get { return this._root; }
			set { this._root = value; }
		}
		private int _power;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="power", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int power
		{
			get { return this._power; }
			set { this._power = value; }
		}
		private bool _alreadySent;
		/// <summary>
		/// A bool is written as a varint of 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="alreadySent", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool alreadySent
		{
			get { return this._alreadySent; }
			set { this._alreadySent = value; }
		}
		private string _lastLogin;
		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="lastLogin", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string lastLogin
		{
			get { return this._lastLogin; }
			set { this._lastLogin = value; }
		}
		private bool _isOnline;
		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="isOnline", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool isOnline
		{
			get { return this._isOnline; }
			set { this._isOnline = value; }
		}
		private int _points;
		[global::ProtoBuf.ProtoMember(10, IsRequired=true, Name="points", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int points
		{
			get { return this._points; }
			set { this._points = value; }
		}
		private int _pointsToMe;
		[global::ProtoBuf.ProtoMember(11, IsRequired=true, Name="pointsToMe", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int pointsToMe
		{
			get { return this._pointsToMe; }
			set { this._pointsToMe = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare, so they survive a read and a
		/// rewrite; Extensible.GetExtensionObject creates it only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
