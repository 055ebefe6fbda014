/*
 * Bundles a full quest state: a PKS_ZC_ACTIVITY_VALUE at tag 1, four repeated PKS_ZC_QUEST lists
 * at tags 2 to 5, a PKS_ZC_ACQUISITION_TASK at tag 6, and two single PKS_ZC_QUEST values at tags 7
 * and 8. The lists are getter-only and created with the object, so senders add quests to them and
 * parsing appends into them; the four single members are required nested messages and start as
 * null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_QUEST_LIST")]
	public class PKS_ZC_QUEST_LIST : IExtensible
	{
		/// <summary>
		/// Only tag 1 identifies this field in binary data; the Name string keeps the ActicityValue
		/// spelling for schema output, so renaming the property alone changes nothing on the wire.
		/// </summary>
		private PKS_ZC_ACTIVITY_VALUE _ActicityValue;
		
		private readonly List<PKS_ZC_QUEST> _MainList = new List<PKS_ZC_QUEST>();
		
		private readonly List<PKS_ZC_QUEST> _BranchList = new List<PKS_ZC_QUEST>();
		
		private readonly List<PKS_ZC_QUEST> _ActicityList = new List<PKS_ZC_QUEST>();
		
		private readonly List<PKS_ZC_QUEST> _CampDailyList = new List<PKS_ZC_QUEST>();
		
		private PKS_ZC_ACQUISITION_TASK _AcquisitionManager;
		
		/// <summary>
		/// AcquisitionTask and Treasure reuse PKS_ZC_QUEST but as single messages, not lists.
		/// </summary>
		private PKS_ZC_QUEST _AcquisitionTask;
		
		private PKS_ZC_QUEST _Treasure;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, IsRequired=true, Name="ActicityValue", DataFormat=DataFormat.Default)]
		public PKS_ZC_ACTIVITY_VALUE ActicityValue
		{
			get
			{
				return this._ActicityValue;
			}
			set
			{
				this._ActicityValue = value;
			}
		}
		
		[ProtoMember(2, Name="MainList", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_QUEST> MainList
		{
			get
			{
				return this._MainList;
			}
		}
		
		[ProtoMember(3, Name="BranchList", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_QUEST> BranchList
		{
			get
			{
				return this._BranchList;
			}
		}
		
		[ProtoMember(4, Name="ActicityList", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_QUEST> ActicityList
		{
			get
			{
				return this._ActicityList;
			}
		}
		
		[ProtoMember(5, Name="CampDailyList", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_QUEST> CampDailyList
		{
			get
			{
				return this._CampDailyList;
			}
		}
		
		[ProtoMember(6, IsRequired=true, Name="AcquisitionManager", DataFormat=DataFormat.Default)]
		public PKS_ZC_ACQUISITION_TASK AcquisitionManager
		{
			get
			{
				return this._AcquisitionManager;
			}
			set
			{
				this._AcquisitionManager = value;
			}
		}
		
		[ProtoMember(7, IsRequired=true, Name="AcquisitionTask", DataFormat=DataFormat.Default)]
		public PKS_ZC_QUEST AcquisitionTask
		{
			get
			{
				return this._AcquisitionTask;
			}
			set
			{
				this._AcquisitionTask = value;
			}
		}
		
		[ProtoMember(8, IsRequired=true, Name="Treasure", DataFormat=DataFormat.Default)]
		public PKS_ZC_QUEST Treasure
		{
			get
			{
				return this._Treasure;
			}
			set
			{
				this._Treasure = value;
			}
		}
	}
}
