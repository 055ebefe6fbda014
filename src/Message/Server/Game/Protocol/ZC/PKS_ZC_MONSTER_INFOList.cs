#region Header

/**
 * PKS_ZC_MONSTER_INFOList.cs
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
	/// Carries a list of PKS_ZC_MONSTER_SIMPLE_INFO summaries in one repeated protobuf field.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_MONSTER_INFOList")]
	public class PKS_ZC_MONSTER_INFOList : IExtensible
	{
		/// <summary>
		/// Readonly and initialised, so it is never null; zero monsters arrive as an empty list
		/// rather than a missing one, and callers can iterate it directly.
		/// </summary>
		readonly private List<PKS_ZC_MONSTER_SIMPLE_INFO> _monster_list =new List<PKS_ZC_MONSTER_SIMPLE_INFO>();
		[ProtoMember(1, Name="monster_list", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_MONSTER_SIMPLE_INFO>  monster_list
		{
			get {return _monster_list;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
