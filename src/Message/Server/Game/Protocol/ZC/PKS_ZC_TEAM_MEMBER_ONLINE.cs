/*
 * Reports that one team member came online. The member's uid, required under tag 1, is the only
 * field.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_TEAM_MEMBER_ONLINE")]
	public class PKS_ZC_TEAM_MEMBER_ONLINE : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Field 1 matches PKS_ZC_TEAM_MEMBER_OFFLINE's, but there is no field 2. Code that reads
		/// both messages gets no captain uid from this one.
		/// </summary>
		private int _memberUid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="memberUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int memberUid
		{
			get { return this._memberUid; }
			set { this._memberUid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
