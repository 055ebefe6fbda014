/*
 * Wraps a repeated list of buff entries at tag 1, and each element is serialized as a nested
 * PKS_ZC_ADD_FAMILY_WAR_BUFF message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_FAMILY_WAR_BUFFS")]
    public partial class PKS_ZC_FAMILY_WAR_BUFFS : IExtensible
    {
        public PKS_ZC_FAMILY_WAR_BUFFS()
		{
		
		}
		
		/// <summary>
		/// The list is created with the object and has no setter, so Buffs is never null and
		/// protobuf-net fills it by adding to it. An empty list writes nothing for tag 1.
		/// </summary>
		private readonly List<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_FAMILY_WAR_BUFF> _Buffs = new List<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_FAMILY_WAR_BUFF>();
        [global::ProtoBuf.ProtoMember(1, Name=@"Buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_FAMILY_WAR_BUFF> Buffs
        {
            get { return _Buffs; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
