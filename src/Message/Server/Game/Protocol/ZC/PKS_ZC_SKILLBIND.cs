#region Header

/**
 * PKS_ZC_SKILLBIND.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Reply to a skill button binding with three button slots and a result.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_SKILLBIND")]
	public class PKS_ZC_SKILLBIND : IExtensible
	{
		/// <summary>
		///  0 == 성공중 하나
		///  1 == 실패한 경우
		///  2 == 버튼에 설정하려는 스킬이 아직 처리되지 않음
		/// </summary>
		[ProtoContract( Name="RESULT")]
		public enum RESULT 
		{
			
			[ProtoEnum( Name="SUCCESS", Value=0)]
			SUCCESS = 0,
			
			/// <summary>
			/// The name suggests cooldown, but the comment above says general failure; the number 1
			/// is what goes on the wire.
			/// </summary>
			[ProtoEnum( Name="FAILED_IS_CD", Value=1)]
			FAILED_IS_CD = 1,
			
			[ProtoEnum( Name="FAILED_NOT_AVAILABLE", Value=2)]
			FAILED_NOT_AVAILABLE = 2,
		}
		
		


		/// <summary>
		///  버튼 위치
		/// </summary>
		private int _btn1;
		/// <summary>
		/// All three slots are required, so each reply must carry every slot, changed or not.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="btn1", DataFormat = DataFormat.TwosComplement)]
		public int btn1
		{
			get { return _btn1; }
			set { _btn1 = value; }
		}

		/// <summary>
		///  버튼 위치
		/// </summary>
		private int _btn2;
		[ProtoMember(2, IsRequired = true, Name="btn2", DataFormat = DataFormat.TwosComplement)]
		public int btn2
		{
			get { return _btn2; }
			set { _btn2 = value; }
		}

		/// <summary>
		///  버튼 위치
		/// </summary>
		private int _btn3;
		[ProtoMember(3, IsRequired = true, Name="btn3", DataFormat = DataFormat.TwosComplement)]
		public int btn3
		{
			get { return _btn3; }
			set { _btn3 = value; }
		}

		/// <summary>
		///  처리결과입니다.
		///  0 == 성공중 하나
		///  1 == 실패한 경우
		///  2 == 버튼에 설정하려는 스킬이 아직 처리되지 않음
		/// </summary>
		private RESULT _result;
		/// <summary>
		/// Sent as a varint enum; a number outside 0 to 2 may not map to a named member.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name="result", DataFormat = DataFormat.TwosComplement)]
		public RESULT  result
		{
			get { return _result; }
			set { _result = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
