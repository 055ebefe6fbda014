#region Header

/**
 * PKS_ZC_GUIDE_INFO.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Sends one guide number as a required int, so even 0 is written explicitly rather than
	/// omitted.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_GUIDE_INFO")]
	public class PKS_ZC_GUIDE_INFO : IExtensible
	{
		/// <summary>
		///  가이드 번호
		/// </summary>
		private int _GuideId;
		[ProtoMember(1, IsRequired = true, Name="GuideId", DataFormat = DataFormat.TwosComplement)]
		public int GuideId
		{
			get { return _GuideId; }
			set { _GuideId = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Stores fields this contract does not declare so they are written back on
		/// reserialization.
		/// </summary>
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
