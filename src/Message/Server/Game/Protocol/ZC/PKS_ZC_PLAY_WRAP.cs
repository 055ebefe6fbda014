#region Header

/**
 * PKS_ZC_PLAY_WRAP.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Holds a single required int, a character's instance ID; because it is required, the ID is
	/// written even when it is 0.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_PLAY_WRAP")]
	public class PKS_ZC_PLAY_WRAP : IExtensible
	{
		/// <summary>
		///  캐릭터의 instnaceID
		/// </summary>
		private int _instanceID;
		[ProtoMember(1, IsRequired = true, Name="instanceID", DataFormat = DataFormat.TwosComplement)]
		public int instanceID
		{
			get { return _instanceID; }
			set { _instanceID = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Keeps undeclared fields so they can be written back out.
		/// </summary>
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
