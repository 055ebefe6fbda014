#region Header

/**
 * PKS_ZC_REVIVE.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Reply to a revive request; every field is required, so a message missing any of them fails
	/// to deserialize instead of reading as zero.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_REVIVE")]
	public class PKS_ZC_REVIVE : IExtensible
	{
		/// <summary>
		///  동작 성공과 실패의 반환값 <br/>
		///  0-성공, 그 단계에서 실패
		/// </summary>
		private int _result;
		/// <summary>
		/// Zero means success; any other value names the step that failed.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		///  PKS_CZ_REVIVE 패킷의 송신자 번호<br/>
		///  전송할 패킷의 전체 길이, 프로토콜형식 번호, 전송 순차 키는 Socket 에서 담당하므로 프로토콜에서는 제외 
		/// </summary>
		private int _instance_id;
		[ProtoMember(2, IsRequired = true, Name="instance_id", DataFormat = DataFormat.TwosComplement)]
		public int instance_id
		{
			get { return _instance_id; }
			set { _instance_id = value; }
		}

		private float _revivePosX;
		/// <summary>
		/// FixedSize writes the float as exactly four bytes on the wire; the sender must use the
		/// same encoding.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="revivePosX", DataFormat = DataFormat.FixedSize)]
		public float revivePosX
		{
			get { return _revivePosX; }
			set { _revivePosX = value; }
		}

		private float _revivePosY;
		[ProtoMember(4, IsRequired = true, Name="revivePosY", DataFormat = DataFormat.FixedSize)]
		public float revivePosY
		{
			get { return _revivePosY; }
			set { _revivePosY = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
