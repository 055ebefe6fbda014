#region Header

/**
 * PKS_ZC_APC_INFOList.cs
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
	/// Carries a batch of PKS_ZC_APC_INFO records as one protobuf message with a single repeated
	/// field.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_APC_INFOList")]
	public class PKS_ZC_APC_INFOList : IExtensible
	{
		/// <summary>
		/// Created once and never replaced, so the getter never returns null; deserialization
		/// appends into it, and an empty list adds nothing to the output.
		/// </summary>
		readonly private List<PKS_ZC_APC_INFO> _Apc_list =new List<PKS_ZC_APC_INFO>();
		[ProtoMember(1, Name="Apc_list", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_APC_INFO>  Apc_list
		{
			get {return _Apc_list;}
		}

		private IExtension extensionObject;
		/// <summary>
		/// Lets protobuf-net keep fields it does not recognise and write them back out.
		/// </summary>
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
