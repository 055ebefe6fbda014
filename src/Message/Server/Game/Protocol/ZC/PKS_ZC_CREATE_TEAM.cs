/*
 * Protobuf reply to creating a team. The required ints result, teamID, teamType and captainUid,
 * fields 1 to 4, sit over private backing fields, and memberList is repeated field 5 of
 * PKS_ZC_TEAM_MEMBER entries.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CREATE_TEAM")]
	public class PKS_ZC_CREATE_TEAM : global::ProtoBuf.IExtensible
	{
		private int _result;
		/// <summary>
		/// IsRequired makes protobuf-net write the field even when it is 0, unlike the optional
		/// ints in the other replies.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
		{
			get { return this._result; }
			// The setters only store the value; none of the four ints is checked or limited.
			set { this._result = value; }
		}
		private int _teamID;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="teamID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int teamID
		{
			get { return this._teamID; }
			set { this._teamID = value; }
		}
		private int _teamType;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="teamType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int teamType
		{
			get { return this._teamType; }
			set { this._teamType = value; }
		}
		private int _captainUid;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="captainUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int captainUid
		{
			get { return this._captainUid; }
			set { this._captainUid = value; }
		}
		/// <summary>
		/// Readonly and get-only, so memberList is never null. Decoding adds members to this
		/// instance, and an empty list writes no field 5.
		/// </summary>
		private readonly List<PKS_ZC_TEAM_MEMBER> _memberList = new List<PKS_ZC_TEAM_MEMBER>();
		[global::ProtoBuf.ProtoMember(5, Name="memberList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_TEAM_MEMBER> memberList
		{
			get { return this._memberList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
