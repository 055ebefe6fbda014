#region Header

/**
 * PKS_ZC_CHARACTER_BUFF.cs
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
	/// Pairs a target character's ID with the list of PKS_ZC_BUFF entries that apply to it, so
	/// several buffs travel in one message.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_CHARACTER_BUFF")]
	public class PKS_ZC_CHARACTER_BUFF : IExtensible
	{
		/// <summary>
		///  Target 캐릭터의 instnaceID
		/// </summary>
		private int _instance_id;
		[ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = DataFormat.TwosComplement)]
		public int instance_id
		{
			get { return _instance_id; }
			set { _instance_id = value; }
		}

		/// <summary>
		///  집합처리 가능
		/// </summary>
		readonly private List<PKS_ZC_BUFF> _buff_list =new List<PKS_ZC_BUFF>();
		/// <summary>
		/// A repeated field with no required flag: zero buffs is valid and simply writes no tag 2
		/// entries. Decoding fills this existing list rather than assigning a new one.
		/// </summary>
		[ProtoMember(2, Name="buff_list", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_BUFF>  buff_list
		{
			get {return _buff_list;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
