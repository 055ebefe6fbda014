/*
 * Declares the protobuf-net contract for one character entry. It has five required fields, uid,
 * charName, jobID, level and exp, under tags 1 to 5, and an extension object that keeps unknown
 * fields. Entries are read on their own and also inside the login reply's character_list and the
 * create reply's character.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Barrack.Protocol.Client
{
	/// <summary>
	/// One character of the account, as the lobby lists it.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_CHARACTER_INFO")]
	public class PKS_BC_CHARACTER_INFO : global::ProtoBuf.IExtensible
	{
		private int _uid;
		/// <summary>
		/// IsRequired makes protobuf-net write the field even at its default, so a uid of 0 still
		/// goes on the wire; in binary the tag number, not the Name, identifies it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		private string _charName;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="charName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string charName
		{
			get { return this._charName; }
			set { this._charName = value; }
		}
		private string _jobID;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="jobID", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string jobID
		{
			get { return this._jobID; }
			set { this._jobID = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return this._level; }
			set { this._level = value; }
		}
		private int _exp;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return this._exp; }
			set { this._exp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Gives protobuf-net a store, created only when asked for, that holds fields whose tags
		/// this class does not declare, so they survive a read and a rewrite.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
