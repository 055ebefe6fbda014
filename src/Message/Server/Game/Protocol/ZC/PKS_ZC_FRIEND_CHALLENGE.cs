/*
 * Carries four required strings with no numeric fields: info1 and info2 under tags 1 and 2, and
 * script1 and script2 under tags 3 and 4. Receivers match fields by tag number, so renaming a
 * property keeps the wire format, while changing a tag breaks it for the other side.
 */
using System;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FRIEND_CHALLENGE")]
	public class PKS_ZC_FRIEND_CHALLENGE : global::ProtoBuf.IExtensible
	{
		private string _info1;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="info1", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string info1
		{
			get { return this._info1; }
			set { this._info1 = value; }
		}
		private string _info2;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="info2", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string info2
		{
			get { return this._info2; }
			set { this._info2 = value; }
		}
		private string _script1;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="script1", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string script1
		{
			get { return this._script1; }
			set { this._script1 = value; }
		}
		private string _script2;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="script2", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string script2
		{
			get { return this._script2; }
			set { this._script2 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Tags that a newer sender adds are stored here instead of being dropped, and they are
		/// written back if the object is serialized again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
