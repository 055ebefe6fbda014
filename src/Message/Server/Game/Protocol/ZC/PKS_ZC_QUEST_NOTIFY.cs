/*
 * Carries a single required quest id at tag 1 as a plain varint, so a quest id of 0 is still
 * written rather than omitted.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_QUEST_NOTIFY")]
	public class PKS_ZC_QUEST_NOTIFY : IExtensible
	{
		private int _quest_id;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, IsRequired=true, Name="quest_id", DataFormat=DataFormat.TwosComplement)]
		public int quest_id
		{
			get
			{
				return this._quest_id;
			}
			set
			{
				this._quest_id = value;
			}
		}
	}
}
