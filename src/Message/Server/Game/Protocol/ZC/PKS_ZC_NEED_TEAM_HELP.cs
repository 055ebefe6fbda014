/*
 * Carries one required int, step, in field 1. Because it is required, step 0 is written explicitly
 * rather than dropped as a default.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_NEED_TEAM_HELP")]
	public class PKS_ZC_NEED_TEAM_HELP : global::ProtoBuf.IExtensible
	{
		private int _step;
		/// <summary>
		/// Negative step values would each encode as ten bytes under twos-complement.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="step", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int step
		{
			get { return this._step; }
			set { this._step = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
