/*
 * Reports a quest failure as a required quest id and a failed_code string at tags 1 and 2.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_QUEST_FAILED")]
	public class PKS_ZC_QUEST_FAILED : IExtensible
	{
		private int _quest_id;
		
		private string _failed_code;
		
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
		
		/// <summary>
		/// failed_code is free text on the wire, not an enum, so receivers compare string values
		/// rather than numbers.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="failed_code", DataFormat=DataFormat.Default)]
		public string failed_code
		{
			get
			{
				return this._failed_code;
			}
			set
			{
				this._failed_code = value;
			}
		}
	}
}
