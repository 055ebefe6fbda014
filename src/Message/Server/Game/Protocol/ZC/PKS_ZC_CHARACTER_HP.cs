#region Header

/**
 * PKS_ZC_CHARACTER_HP.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Reports one character's current and maximum HP keyed by its instance ID, with all three ints
	/// required and therefore always written.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_CHARACTER_HP")]
	public class PKS_ZC_CHARACTER_HP : IExtensible
	{
		/// <summary>
		///  instance id
		/// </summary>
		private int _instance_id;
		/// <summary>
		/// Varint encoded; small positive IDs take one or two bytes, while any negative ID takes
		/// ten.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = DataFormat.TwosComplement)]
		public int instance_id
		{
			get { return _instance_id; }
			set { _instance_id = value; }
		}

		/// <summary>
		///  최대 HP
		/// </summary>
		private int _max_hp;
		/// <summary>
		/// Nothing in this class relates hp to max_hp; a value above the maximum or below zero is
		/// carried unchanged.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="max_hp", DataFormat = DataFormat.TwosComplement)]
		public int max_hp
		{
			get { return _max_hp; }
			set { _max_hp = value; }
		}

		/// <summary>
		///  HP
		/// </summary>
		private int _hp;
		[ProtoMember(3, IsRequired = true, Name="hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Holds fields this contract does not declare so protobuf-net can re-emit them.
		/// </summary>
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
