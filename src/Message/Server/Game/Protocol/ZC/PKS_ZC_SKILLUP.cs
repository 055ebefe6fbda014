#region Header

/**
 * PKS_ZC_SKILLUP.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Reports the outcome of raising a skill: the skill code, its skill level value and a success
	/// or failure flag, all required and therefore always written.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_SKILLUP")]
	public class PKS_ZC_SKILLUP : IExtensible
	{
		/// <summary>
		///  0 : 스킬업 성공
		///  1 : 스킬업 실패
		/// </summary>
		[ProtoContract( Name="RESULT")]
		public enum RESULT 
		{
			
			/// <summary>
			/// SUCCESS is 0 and therefore the default, so a message whose Result is never set
			/// reports success.
			/// </summary>
			[ProtoEnum( Name="SUCCESS", Value=0)]
			SUCCESS = 0,
			
			[ProtoEnum( Name="FAILED", Value=1)]
			FAILED = 1,
		}
		
		


		/// <summary>
		///  해당 스킬 뎁스.
		/// </summary>
		private int _skilllevel;
		/// <summary>
		/// Required, so a level of 0 is still written rather than omitted.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="skilllevel", DataFormat = DataFormat.TwosComplement)]
		public int skilllevel
		{
			get { return _skilllevel; }
			set { _skilllevel = value; }
		}

		/// <summary>
		///  업하는 스킬코드.
		/// </summary>
		private int _skillid;
		[ProtoMember(2, IsRequired = true, Name="skillid", DataFormat = DataFormat.TwosComplement)]
		public int skillid
		{
			get { return _skillid; }
			set { _skillid = value; }
		}

		/// <summary>
		///  0 : 스킬업 성공
		///  1 : 스킬업 실패
		/// </summary>
		private RESULT _Result;
		/// <summary>
		/// Encoded as a varint; the enum names only 0 and 1.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="Result", DataFormat = DataFormat.TwosComplement)]
		public RESULT  Result
		{
			get { return _Result; }
			set { _Result = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
