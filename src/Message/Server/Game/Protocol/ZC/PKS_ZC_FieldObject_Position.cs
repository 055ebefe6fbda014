#region Header

/**
 * PKS_ZC_FieldObject_Position.cs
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
	/// Batches several PKS_ZC_FieldObject_MOVE entries so many movements reach the receiver in one
	/// message.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_FieldObject_Position")]
	public class PKS_ZC_FieldObject_Position : IExtensible
	{
		/// <summary>
		/// Getter-only and pre-created; protobuf-net adds decoded moves to it, and an empty list
		/// writes nothing.
		/// </summary>
		readonly private List<PKS_ZC_FieldObject_MOVE> _moveList =new List<PKS_ZC_FieldObject_MOVE>();
		[ProtoMember(1, Name="moveList", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_FieldObject_MOVE>  moveList
		{
			get {return _moveList;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
