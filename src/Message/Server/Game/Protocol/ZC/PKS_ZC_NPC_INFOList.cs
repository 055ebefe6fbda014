#region Header

/**
 * PKS_ZC_NPC_INFOList.cs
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
	/// Holds two independent lists, NPC entries under tag 1 and goods entries under tag 2, in one
	/// message; either list may be empty.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_NPC_INFOList")]
	public class PKS_ZC_NPC_INFOList : IExtensible
	{
		readonly private List<PKS_ZC_NPC_INFO> _npc_list =new List<PKS_ZC_NPC_INFO>();
		[ProtoMember(1, Name="npc_list", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_NPC_INFO>  npc_list
		{
			get {return _npc_list;}
		}

		/// <summary>
		/// Filled separately from npc_list; this code places no index or count rule linking the two
		/// lists.
		/// </summary>
		readonly private List<PKS_ZC_GOODS_INFO> _goods_list =new List<PKS_ZC_GOODS_INFO>();
		[ProtoMember(2, Name="goods_list", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_GOODS_INFO>  goods_list
		{
			get {return _goods_list;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
