#region Header

/**
 * PKS_ZC_CHARACTER_STOP.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Reports that a character stopped, giving its instance ID and its current position as a
	/// nested PKS_ZC_VEC2.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_CHARACTER_STOP")]
	public class PKS_ZC_CHARACTER_STOP : IExtensible
	{
		/// <summary>
		///  instance id
		/// </summary>
		private int _instance_id;
		/// <summary>
		/// Varint int; negative values encode as ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = DataFormat.TwosComplement)]
		public int instance_id
		{
			get { return _instance_id; }
			set { _instance_id = value; }
		}

		/// <summary>
		///  본인의 현재 좌표
		/// </summary>
		private PKS_ZC_VEC2 _position;
		/// <summary>
		/// A reference type that is null until assigned; it is written as a length-prefixed nested
		/// message.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="position", DataFormat = DataFormat.Default)]
		public PKS_ZC_VEC2  position
		{
			get { return _position; }
			set { _position = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
