using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// One pet of the character.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PET")]
	public class PKS_ZC_PET : global::ProtoBuf.IExtensible
	{
		private int _TypeId;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="TypeId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int TypeId
		{
			get { return this._TypeId; }
			set { this._TypeId = value; }
		}
		private int _Level;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return this._Level; }
			set { this._Level = value; }
		}
		private int _Exp;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Exp
		{
			get { return this._Exp; }
			set { this._Exp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
