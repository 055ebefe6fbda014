/*
 * Carries two repeated int lists, TypeIds and Nums, as a protobuf-net message with no scalar
 * fields, so an instance with both lists empty serializes to zero bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_GET_EMAILITEMS")]
[Serializable()]
public class PKS_ZC_GET_EMAILITEMS : IExtensible {
        private IExtension extensionObject;

        private readonly List<int> _TypeIds = new List<int>();

        private readonly List<int> _Nums = new List<int>();

        public PKS_ZC_GET_EMAILITEMS() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    /// <summary>
    /// TypeIds and Nums are independent repeated fields, and their lengths are never checked
    /// against each other.
    /// </summary>
    [ProtoMember(1, Name="TypeIds", DataFormat = DataFormat.TwosComplement)]
    public List<int> TypeIds {
        get {return _TypeIds;}
    }

    [ProtoMember(2, Name="Nums", DataFormat = DataFormat.TwosComplement)]
    public List<int> Nums {
        get {return _Nums;}
    }

}
}
