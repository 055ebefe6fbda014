/*
 * Carries a required is_clearall flag and a required quest id at tags 1 and 2.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_QUEST_REMOVE")]
	public class PKS_ZC_QUEST_REMOVE : IExtensible
	{
		private bool _is_clearall;
		
		private int _quest_id;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, IsRequired=true, Name="is_clearall", DataFormat=DataFormat.Default)]
		public bool is_clearall
		{
			get
			{
				return this._is_clearall;
			}
			set
			{
				this._is_clearall = value;
			}
		}
		
		/// <summary>
		/// quest_id is written even when is_clearall is true; nothing in this class links the two
		/// fields.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="quest_id", DataFormat=DataFormat.TwosComplement)]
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
