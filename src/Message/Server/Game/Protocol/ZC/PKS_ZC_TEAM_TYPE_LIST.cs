/*
 * Wraps a list of PKS_ZC_TEAM_INFO records, and each of those holds its own member list.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_TEAM_TYPE_LIST")]
	public class PKS_ZC_TEAM_TYPE_LIST : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each team is written as its own length-prefixed entry under tag 1. An empty list writes
		/// nothing and reads back as an empty list, not null.
		/// </summary>
		private readonly List<PKS_ZC_TEAM_INFO> _teamList = new List<PKS_ZC_TEAM_INFO>();
		[global::ProtoBuf.ProtoMember(1, Name="teamList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_TEAM_INFO> teamList
		{
			get { return this._teamList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
