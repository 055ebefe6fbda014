/*
 * Pairs a character instance id with an emoticon id as two required int fields, tags 1 and 2;
 * PKS_ZC_EMOTICONLIST batches these.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_EMOTICON")]
	public class PKS_ZC_EMOTICON : IExtensible
	{
		private int _character_instance_id;
		
		private int _emot_id;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// Both ints use plain varint encoding, so ids from 0 to 127 fit in one byte after the tag.
		/// </summary>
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
		
		[ProtoMember(2, IsRequired=true, Name="emot_id", DataFormat=DataFormat.TwosComplement)]
		public int emot_id
		{
			get
			{
				return this._emot_id;
			}
			set
			{
				this._emot_id = value;
			}
		}
	}
}
