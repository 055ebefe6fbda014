#region Header

/**
 * PKS_ZC_FieldObject_MOVE.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Describes one object's movement: its ID, a target ID, destination and current positions, a
	/// speed percentage, a duration and the kind of move. All seven fields are required, so default
	/// values are written too. PKS_ZC_FieldObject_Position sends lists of these.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_FieldObject_MOVE")]
	public class PKS_ZC_FieldObject_MOVE : IExtensible
	{
		/// <summary>
		///  COMMON : 단순 이동
		///  KnockFly : 넉백, 당김 구조, FEVER 공격
		/// </summary>
		[ProtoContract( Name="MoveType")]
		public enum MoveType 
		{
			
			/// <summary>
			/// Zero is the enum default, so an unset movetype reads as COMMON.
			/// </summary>
			[ProtoEnum( Name="COMMON", Value=0)]
			COMMON = 0,
			
			[ProtoEnum( Name="KnockFly", Value=1)]
			KnockFly = 1,
			
			[ProtoEnum( Name="Charge", Value=2)]
			Charge = 2,
		}
		
		


		/// <summary>
		/// Declared first but identified by tag 7, the highest here; declaration order does not
		/// matter, only the tag does.
		/// </summary>
		private MoveType _movetype;
		[ProtoMember(7, IsRequired = true, Name="movetype", DataFormat = DataFormat.TwosComplement)]
		public MoveType  movetype
		{
			get { return _movetype; }
			set { _movetype = value; }
		}

		/// <summary>
		///  instance id
		/// </summary>
		private int _instance_id;
		[ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = DataFormat.TwosComplement)]
		public int instance_id
		{
			get { return _instance_id; }
			set { _instance_id = value; }
		}

		/// <summary>
		///  instance id
		/// </summary>
		private int _target_id;
		[ProtoMember(2, IsRequired = true, Name="target_id", DataFormat = DataFormat.TwosComplement)]
		public int target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}

		/// <summary>
		///  목적지 좌표
		/// </summary>
		private PKS_ZC_VEC2 _destination;
		/// <summary>
		/// Both destination and position are nested PKS_ZC_VEC2 messages that are null until
		/// assigned.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="destination", DataFormat = DataFormat.Default)]
		public PKS_ZC_VEC2  destination
		{
			get { return _destination; }
			set { _destination = value; }
		}

		/// <summary>
		///  본인의 현재 좌표
		/// </summary>
		private PKS_ZC_VEC2 _position;
		[ProtoMember(4, IsRequired = true, Name="position", DataFormat = DataFormat.Default)]
		public PKS_ZC_VEC2  position
		{
			get { return _position; }
			set { _position = value; }
		}

		/// <summary>
		///  (%) 속도 배속 (100%가 기본값)
		/// </summary>
		private float _speed_scale;
		/// <summary>
		/// A percentage with 100 as the normal rate, so 50 means half speed and 200 means double.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name="speed_scale", DataFormat = DataFormat.FixedSize)]
		public float speed_scale
		{
			get { return _speed_scale; }
			set { _speed_scale = value; }
		}

		/// <summary>
		///  (%)속도 뭉침 현상 예방 time
		/// </summary>
		private float _duration;
		/// <summary>
		/// Fixed-size 4-byte float, encoded like speed_scale.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name="duration", DataFormat = DataFormat.FixedSize)]
		public float duration
		{
			get { return _duration; }
			set { _duration = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Keeps fields this contract lacks so they are written back on reserialization.
		/// </summary>
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
