#region Header

/**
 * PKS_ZC_PET_INFOList.cs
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
	/// Wraps any number of PKS_ZC_PET_SIMPLE_INFO entries as one repeated protobuf field.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_PET_INFOList")]
	public class PKS_ZC_PET_INFOList : IExtensible
	{
		/// <summary>
		/// Created once and exposed without a setter, so decoding appends into it and it is never
		/// null.
		/// </summary>
		readonly private List<PKS_ZC_PET_SIMPLE_INFO> _pet_list =new List<PKS_ZC_PET_SIMPLE_INFO>();
		[ProtoMember(1, Name="pet_list", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_PET_SIMPLE_INFO>  pet_list
		{
			get {return _pet_list;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
