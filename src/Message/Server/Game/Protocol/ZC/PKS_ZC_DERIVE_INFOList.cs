#region Header

/**
 * PKS_ZC_DERIVE_INFOList.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Wraps any number of PKS_ZC_DERIVE_INFO entries as one repeated field of a single protobuf
	/// message.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_DERIVE_INFOList")]
	public class PKS_ZC_DERIVE_INFOList : IExtensible
	{
		/// <summary>
		/// Never reassigned, so it is never null; deserialization adds decoded entries to this same
		/// instance.
		/// </summary>
		readonly private List<PKS_ZC_DERIVE_INFO> _derive_list =new List<PKS_ZC_DERIVE_INFO>();
		[ProtoMember(1, Name="derive_list", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_DERIVE_INFO>  derive_list
		{
			get {return _derive_list;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
