#region Header

/**
 * PKS_ZC_CHARACTER_EP.cs
 *   자동생성기에 의한 프로토콜모델 C# 코드
 */

#endregion

using ProtoBuf;
using System;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// Reports one character's current and maximum EP keyed by its instance ID; all three fields
	/// are required ints, so each is always written.
	/// </summary>
	[Serializable()]
	[ProtoContract( Name="PKS_ZC_CHARACTER_EP")]
	public class PKS_ZC_CHARACTER_EP : IExtensible
	{
		/// <summary>
		///  instance id
		/// </summary>
		private int _instance_id;
		/// <summary>
		/// Plain varint encoding: non-negative IDs are compact, but a negative value costs ten
		/// bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = DataFormat.TwosComplement)]
		public int instance_id
		{
			get { return _instance_id; }
			set { _instance_id = value; }
		}

		/// <summary>
		///  최대 EP
		/// </summary>
		private int _max_ep;
		/// <summary>
		/// No check here keeps ep at or below max_ep, or either value non-negative; both are sent
		/// as given.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="max_ep", DataFormat = DataFormat.TwosComplement)]
		public int max_ep
		{
			get { return _max_ep; }
			set { _max_ep = value; }
		}

		/// <summary>
		///  EP
		/// </summary>
		private int _ep;
		[ProtoMember(3, IsRequired = true, Name="ep", DataFormat = DataFormat.TwosComplement)]
		public int ep
		{
			get { return _ep; }
			set { _ep = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Preserves unrecognised fields across a deserialize and reserialize.
		/// </summary>
		IExtension IExtensible.GetExtensionObject( bool createIfMissing )
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
}
