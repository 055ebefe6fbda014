#region Header

/**
 * PKS_ZC_CHARACTER_ENTERList.cs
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
	/// Carries any number of character summaries, as PKS_ZC_CHAR_SIMPLE_INFO entries, in one
	/// protobuf message.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_CHARACTER_ENTERList")]
	public class PKS_ZC_CHARACTER_ENTERList : IExtensible
	{
		/// <summary>
		/// Readonly and created up front, so callers add to it and never assign it; an empty list
		/// writes nothing for this field.
		/// </summary>
		readonly private List<PKS_ZC_CHAR_SIMPLE_INFO> _character_list =new List<PKS_ZC_CHAR_SIMPLE_INFO>();
		/// <summary>
		///  집합처리 가능
		/// </summary>
		[ProtoMember(1, Name="character_list", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_CHAR_SIMPLE_INFO>  character_list
		{
			get {return _character_list;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
