#region Header

/**
 * PKS_ZC_FieldObject_IDEL.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Reports a field object standing idle, carrying its instance ID and its current coordinates.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_FieldObject_IDEL")]
	public class PKS_ZC_FieldObject_IDEL : IExtensible
	{
		/// <summary>
		///  instance id
		/// </summary>
		private int _instance_id;
		/// <summary>
		/// Varint int, written even when zero because it is required.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = DataFormat.TwosComplement)]
		public int instance_id
		{
			get { return _instance_id; }
			set { _instance_id = value; }
		}

		/// <summary>
		///  현재 좌표
		/// </summary>
		private PKS_ZC_VEC2 _position;
		/// <summary>
		/// Uses tag 4 with tags 2 and 3 left unused; readers match by tag, so the number must stay
		/// 4 for both sides to agree.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name="position", DataFormat = DataFormat.Default)]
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
