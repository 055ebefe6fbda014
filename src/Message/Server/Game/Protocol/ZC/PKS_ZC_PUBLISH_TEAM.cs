/*
 * Reply to publishing a team, carrying a raw int result code and the team type, both required.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PUBLISH_TEAM")]
	public class PKS_ZC_PUBLISH_TEAM : global::ProtoBuf.IExtensible
	{
		private int _result;
		/// <summary>
		/// A plain int rather than an enum, so the meaning of each code is not fixed anywhere in
		/// this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		private int _teamType;
		/// <summary>
		/// Required, so a team type of 0 is still written explicitly.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="teamType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int teamType
		{
			get { return this._teamType; }
			set { this._teamType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
