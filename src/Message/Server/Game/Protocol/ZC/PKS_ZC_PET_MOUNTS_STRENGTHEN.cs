/*
 * Carries three required integers for a character's mount strengthening: experience, level and
 * star level, under tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// The mount strengthen state of the character.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PET_MOUNTS_STRENGTHEN")]
	public class PKS_ZC_PET_MOUNTS_STRENGTHEN : global::ProtoBuf.IExtensible
	{
		private int _Exp;
		/// <summary>
		/// Each field is required, so a freshly built message sends all three as 0 rather than
		/// omitting them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Exp
		{
			get { return this._Exp; }
			set { this._Exp = value; }
		}
		private int _Level;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return this._Level; }
			set { this._Level = value; }
		}
		/// <summary>
		/// StarLevel is independent of Level in this class; nothing here derives one from the
		/// other.
		/// </summary>
		private int _StarLevel;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="StarLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int StarLevel
		{
			get { return this._StarLevel; }
			set { this._StarLevel = value; }
		}
		/// <summary>
		/// Keeps fields with tags other than 1 to 3, so they survive being read and written back.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
