/*
 * Carries an OwnerId and a repeated list of PKS_ZC_BUFF_ITEM sub-messages, which protobuf-net
 * serializes under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_BUFFS")]
[Serializable()]
public class PKS_ZC_BUFFS : IExtensible {
        private int _OwnerId;
        private IExtension extensionObject;

        private readonly List<PKS_ZC_BUFF_ITEM> _Buffs = new List<PKS_ZC_BUFF_ITEM>();

        public PKS_ZC_BUFFS() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    [ProtoMember(1, IsRequired = true, Name="OwnerId", DataFormat = DataFormat.TwosComplement)]
    public int OwnerId {
      get { return _OwnerId; }
      set { _OwnerId = value; }
    }

    /// <summary>
    /// The list has no setter, so protobuf-net adds decoded items to the list built at construction
    /// and it is never null. Each item is written as its own length-prefixed tag 2 entry, and an
    /// empty list writes nothing.
    /// </summary>
    [ProtoMember(2, Name="Buffs", DataFormat = DataFormat.Default)]
    public List<PKS_ZC_BUFF_ITEM> Buffs {
        get {return _Buffs;}
    }

}
}
