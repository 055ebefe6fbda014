/*
 * A skill's id and level travel as two required varint fields, tags 1 and 2. protobuf-net writes
 * both even when they are 0.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// One skill slot at world entry; an empty slot carries an empty skill id.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_SKILL_EW")]
	public class PKS_ZC_SKILL_EW : global::ProtoBuf.IExtensible
	{
		private int _Id;
		/// <summary>
		/// TwosComplement writes the int as a plain varint. An Id of 300 goes out as key 0x08
		/// followed by 0xAC 0x02, and a negative Id takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return this._Id; }
			set { this._Id = value; }
		}
		private int _Level;
		/// <summary>
		/// With tag 2 the key byte is 0x10. A Level of 0 is still written, because IsRequired is
		/// set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return this._Level; }
			set { this._Level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
