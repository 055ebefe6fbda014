#region Header

/**
 * PKS_ZC_CONTRAL.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Switches one restriction on a character on or off: controlType picks the function, value
	/// says whether the restriction applies, and remnanttime says how long it lasts.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_CONTRAL")]
	public class PKS_ZC_CONTRAL : IExtensible
	{
		/// <summary>
		/// Only the numbers matter on the wire, so isNotMove being 0 and listed third changes
		/// nothing, but existing values must stay fixed.
		/// </summary>
		[ProtoContract( Name="Result")]
		public enum Result 
		{
			
			[ProtoEnum( Name="isNotAttack", Value=1)]
			isNotAttack = 1,
			
			[ProtoEnum( Name="isNotSkill", Value=2)]
			isNotSkill = 2,
			
			/// <summary>
			/// Zero is the enum's default, so a message built without setting controlType carries
			/// isNotMove.
			/// </summary>
			[ProtoEnum( Name="isNotMove", Value=0)]
			isNotMove = 0,
			
			[ProtoEnum( Name="isNotUseItem", Value=3)]
			isNotUseItem = 3,
			
			[ProtoEnum( Name="isInvincible", Value=4)]
			isInvincible = 4,
		}

		/// <summary>
		///  instnaceID
		/// </summary>
		private uint _InstanceID;
		/// <summary>
		/// A uint sent as a varint, so unlike the int IDs in the other messages it cannot be
		/// negative.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="InstanceID", DataFormat = DataFormat.TwosComplement)]
		public uint InstanceID
		{
			get { return _InstanceID; }
			set { _InstanceID = value; }
		}

		/// <summary>
		///  기능제약에 대한 유무
		/// </summary>
		private bool _value;
		[ProtoMember(2, IsRequired = true, Name="value", DataFormat = DataFormat.Default)]
		public bool value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		///  제한하고자 하는 기능
		/// </summary>
		private Result _controlType;
		[ProtoMember(3, IsRequired = true, Name="controlType", DataFormat = DataFormat.TwosComplement)]
		public Result  controlType
		{
			get { return _controlType; }
			set { _controlType = value; }
		}

		/// <summary>
		///  기능제약 남은 시간(밀리세컨드 단위) 
		/// </summary>
		private float _remnanttime;
		/// <summary>
		/// Fixed 4-byte float; whole milliseconds are exact only up to 16,777,216.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name="remnanttime", DataFormat = DataFormat.FixedSize)]
		public float remnanttime
		{
			get { return _remnanttime; }
			set { _remnanttime = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
