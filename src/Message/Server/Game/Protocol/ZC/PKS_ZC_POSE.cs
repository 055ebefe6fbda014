/*
 * Pairs a character instance id with a pose id as required int fields at tags 1 and 2, the same
 * layout as PKS_ZC_EMOTICON with different field names, so the two encode to identical bytes for
 * the same numbers.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_POSE")]
	public class PKS_ZC_POSE : IExtensible
	{
		private int _character_instance_id;
		
		private int _pose_id;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, IsRequired=true, Name="character_instance_id", DataFormat=DataFormat.TwosComplement)]
		public int character_instance_id
		{
			get
			{
				return this._character_instance_id;
			}
			set
			{
				this._character_instance_id = value;
			}
		}
		
		/// <summary>
		/// Both ids are sent even when zero because they are required.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="pose_id", DataFormat=DataFormat.TwosComplement)]
		public int pose_id
		{
			get
			{
				return this._pose_id;
			}
			set
			{
				this._pose_id = value;
			}
		}
	}
}
