/*
 * Describes one quest's state: id, a completion count, a completed flag, an int Tag and a nested
 * PKS_ZC_QUEST_DAILY, at tags 1 to 5, all required. PKS_ZC_QUEST_LIST holds these in several lists
 * and single fields.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_QUEST")]
	public class PKS_ZC_QUEST : IExtensible
	{
		private int _quest_id;
		
		private int _complete_count;
		
		/// <summary>
		/// Encoded as varint 0 or 1; false is still written because the member is required.
		/// </summary>
		private bool _is_complete;
		
		private int _Tag;
		
		private PKS_ZC_QUEST_DAILY _Daily;
		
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
		/// is_complete and complete_count are separate fields; nothing here ties one to the other.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="complete_count", DataFormat=DataFormat.TwosComplement)]
		public int complete_count
		{
			get
			{
				return this._complete_count;
			}
			set
			{
				this._complete_count = value;
			}
		}
		
		[ProtoMember(3, IsRequired=true, Name="is_complete", DataFormat=DataFormat.Default)]
		public bool is_complete
		{
			get
			{
				return this._is_complete;
			}
			set
			{
				this._is_complete = value;
			}
		}
		
		[ProtoMember(4, IsRequired=true, Name="Tag", DataFormat=DataFormat.TwosComplement)]
		public int Tag
		{
			get
			{
				return this._Tag;
			}
			set
			{
				this._Tag = value;
			}
		}
		
		[ProtoMember(5, IsRequired=true, Name="Daily", DataFormat=DataFormat.Default)]
		public PKS_ZC_QUEST_DAILY Daily
		{
			get
			{
				return this._Daily;
			}
			set
			{
				this._Daily = value;
			}
		}
	}
}
