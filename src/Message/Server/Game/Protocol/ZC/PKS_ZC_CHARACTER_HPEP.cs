#region Header

/**
 * PKS_ZC_CHARACTER_HPEP.cs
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
	/// Bundles HP updates and EP updates for many characters into one message, each kind in its own
	/// repeated field, so either list may be empty.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_CHARACTER_HPEP")]
	public class PKS_ZC_CHARACTER_HPEP : IExtensible
	{
		/// <summary>
		/// Entries are independent of eplist; the code does not require an ID here to have a
		/// matching EP entry.
		/// </summary>
		readonly private List<PKS_ZC_CHARACTER_HP> _hplist =new List<PKS_ZC_CHARACTER_HP>();
		[ProtoMember(1, Name="hplist", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_CHARACTER_HP>  hplist
		{
			get {return _hplist;}
		}

		readonly private List<PKS_ZC_CHARACTER_EP> _eplist =new List<PKS_ZC_CHARACTER_EP>();
		[ProtoMember(2, Name="eplist", DataFormat = DataFormat.Default)]
		public List<PKS_ZC_CHARACTER_EP>  eplist
		{
			get {return _eplist;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
