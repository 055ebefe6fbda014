#region Header

/**
 * PKS_ZC_BUFF.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Describes one buff on a character as a protobuf message: which buff and at what level, who
	/// owns it and who cast it, and its remaining and total durations. Every member is marked
	/// required, so each value is written even when it equals its default of zero.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_BUFF")]
	public class PKS_ZC_BUFF : IExtensible
	{
		/// <summary>
		///  버프 개별 instnaceID(서버에서만 사용한다.)
		/// </summary>
		private uint _buff_instanceid;
		/// <summary>
		/// Encoded as an unsigned varint, so small IDs take one byte and the full uint range fits.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="buff_instanceid", DataFormat = DataFormat.TwosComplement)]
		public uint buff_instanceid
		{
			get { return _buff_instanceid; }
			set { _buff_instanceid = value; }
		}

		/// <summary>
		///  버프를 소유하고 있는 캐릭터의 instnaceID
		/// </summary>
		private int _owner_instance_id;
		[ProtoMember(2, IsRequired = true, Name="owner_instance_id", DataFormat = DataFormat.TwosComplement)]
		public int owner_instance_id
		{
			get { return _owner_instance_id; }
			set { _owner_instance_id = value; }
		}

		/// <summary>
		///  버프 ID (ItemID)
		/// </summary>
		private int _id;
		[ProtoMember(3, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		///  버프의 시전자 instnaceID
		/// </summary>
		private int _caster_instance_id;
		/// <summary>
		/// Tag 5 is declared before tag 4; protobuf-net matches members by tag, so declaration
		/// order has no effect on the wire, but the tag numbers themselves must not change.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name="caster_instance_id", DataFormat = DataFormat.TwosComplement)]
		public int caster_instance_id
		{
			get { return _caster_instance_id; }
			set { _caster_instance_id = value; }
		}

		/// <summary>
		///  버프레벨
		/// </summary>
		private int _level;
		[ProtoMember(4, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		/// <summary>
		///  버프 끝날때까지 남은시간(밀리세컨드 단위) 
		/// </summary>
		private float _remnanttime;
		/// <summary>
		/// Sent as a fixed 4-byte float; whole millisecond counts stay exact only up to 16,777,216
		/// (about 4.66 hours), and beyond that adjacent values differ by more than 1 ms.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name="remnanttime", DataFormat = DataFormat.FixedSize)]
		public float remnanttime
		{
			get { return _remnanttime; }
			set { _remnanttime = value; }
		}

		/// <summary>
		///  유지시간(밀리세컨드 단위)
		/// </summary>
		private float _hold_time;
		/// <summary>
		/// Same fixed-size float encoding and exactness limit as remnanttime.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name="hold_time", DataFormat = DataFormat.FixedSize)]
		public float hold_time
		{
			get { return _hold_time; }
			set { _hold_time = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Keeps unknown tags so they survive a read-then-write pass.
		/// </summary>
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
