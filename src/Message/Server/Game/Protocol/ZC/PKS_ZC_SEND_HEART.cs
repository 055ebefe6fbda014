/*
 * Reply to sending a heart to a friend, carrying a three-way outcome, the friend's uid and two
 * point counts, all required under tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_SEND_HEART")]
	public class PKS_ZC_SEND_HEART : global::ProtoBuf.IExtensible
	{
		private RESULT _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public RESULT result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		private int _friendUid;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="friendUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int friendUid
		{
			get { return this._friendUid; }
			set { this._friendUid = value; }
		}
		private int _points;
		/// <summary>
		/// points and pointsToMe are distinct tags 3 and 4, and nothing in the class relates their
		/// values.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="points", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int points
		{
			get { return this._points; }
			set { this._points = value; }
		}
		private int _pointsToMe;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="pointsToMe", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int pointsToMe
		{
			get { return this._pointsToMe; }
			set { this._pointsToMe = value; }
		}
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
			SUCCESS = 1,
			[global::ProtoBuf.ProtoEnum(Name="FAILED", Value=-1)]
			FAILED = -1,
			/// <summary>
			/// DELETED (-2) joins FAILED (-1), and each negative enum value is a ten-byte varint
			/// under TwosComplement; no member is 0, the default of a new instance.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="DELETED", Value=-2)]
			DELETED = -2,
		}
		/// <summary>
		/// Buffer for unknown fields, created lazily when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
