/*
 * Carries three required ints: points, pointsToMe and senderUid under tags 1 to 3.
 * FRIEND_SIMPLE_INFO carries the same two counts at tags 10 and 11, so a value moved between the
 * two contracts keeps its name but not its tag.
 */
using System;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_NOTIFY_HEART")]
	public class PKS_ZC_NOTIFY_HEART : global::ProtoBuf.IExtensible
	{
		private int _points;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="points", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int points
		{
			get { return this._points; }
			set { this._points = value; }
		}
		private int _pointsToMe;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="pointsToMe", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int pointsToMe
		{
			get { return this._pointsToMe; }
			set { this._pointsToMe = value; }
		}
		private int _senderUid;
		/// <summary>
		/// Zero is written like any other value, because the field is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="senderUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int senderUid
		{
			get { return this._senderUid; }
			set { this._senderUid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
