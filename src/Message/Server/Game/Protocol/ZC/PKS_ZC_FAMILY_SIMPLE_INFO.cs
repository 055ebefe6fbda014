/*
 * Packs one family's listing data into a protobuf-net message of fourteen fields. Unlike the
 * auto-property messages around it, every member has a backing field and IsRequired=true, so
 * protobuf-net writes each field even when it holds 0 or false. Field numbers 1 to 14 fix the wire
 * layout: reordering the properties is harmless, but renumbering breaks existing peers.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// A family as rankings and searches list it.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_SIMPLE_INFO")]
	public class PKS_ZC_FAMILY_SIMPLE_INFO : global::ProtoBuf.IExtensible
	{
		private int _fid;
		/// <summary>
		/// IsRequired means fid is encoded even at 0, as tag byte 0x08 (field 1, varint) followed
		/// by 0x00. That is two bytes where an implicit-default member would emit none.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="fid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int fid
		{
			get { return this._fid; }
			set { this._fid = value; }
		}
		private string _familyName;
		/// <summary>
		/// String members use DataFormat.Default, which for strings is a length-prefixed UTF-8
		/// value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="familyName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string familyName
		{
			get { return this._familyName; }
			set { this._familyName = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return this._level; }
			set { this._level = value; }
		}
		private int _mamberCount;
		/// <summary>
		/// mamberCount keeps this spelling in both the property and the Name. The wire itself
		/// carries field number 4, not the name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="mamberCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int mamberCount
		{
			get { return this._mamberCount; }
			set { this._mamberCount = value; }
		}
		private bool _applied;
		/// <summary>
		/// TwosComplement on a bool still encodes a single varint, 0 or 1. Because the member is
		/// required, false is written rather than skipped.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="applied", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public bool applied
		{
			get { return this._applied; }
			set { this._applied = value; }
		}
		private string _declaration;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="declaration", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string declaration
		{
			get { return this._declaration; }
			set { this._declaration = value; }
		}
		private int _rank;
		/// <summary>
		/// rank, contribution and weekContribution are signed ints sent as plain varints: a value
		/// from 1 to 127 takes one byte, while -1 takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="rank", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int rank
		{
			get { return this._rank; }
			set { this._rank = value; }
		}
		private int _contribution;
		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="contribution", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int contribution
		{
			get { return this._contribution; }
			set { this._contribution = value; }
		}
		private int _weekContribution;
		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="weekContribution", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int weekContribution
		{
			get { return this._weekContribution; }
			set { this._weekContribution = value; }
		}
		private int _chiefUid;
		/// <summary>
		/// chiefUid and uid (field 14) are separate members, and nothing in this type links them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired=true, Name="chiefUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int chiefUid
		{
			get { return this._chiefUid; }
			set { this._chiefUid = value; }
		}
		private string _chiefName;
		[global::ProtoBuf.ProtoMember(11, IsRequired=true, Name="chiefName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string chiefName
		{
			get { return this._chiefName; }
			set { this._chiefName = value; }
		}
		private int _chiefJob;
		[global::ProtoBuf.ProtoMember(12, IsRequired=true, Name="chiefJob", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int chiefJob
		{
			get { return this._chiefJob; }
			set { this._chiefJob = value; }
		}
		private int _sort;
		[global::ProtoBuf.ProtoMember(13, IsRequired=true, Name="sort", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int sort
		{
			get { return this._sort; }
			set { this._sort = value; }
		}
		private int _uid;
		[global::ProtoBuf.ProtoMember(14, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		/// <summary>
		/// protobuf-net keeps fields it does not recognise in this object, so re-serialising the
		/// instance can pass them on.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
