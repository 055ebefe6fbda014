/*
 * Carries an InstanceId, a list of PKS_ZC_EMAILITEM entries and a list of ulong ids as one
 * protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_UPDATE_EMAILITEMS")]
[Serializable()]
public class PKS_ZC_UPDATE_EMAILITEMS : IExtensible {
        private int _InstanceId;
        private IExtension extensionObject;

        private readonly List<PKS_ZC_EMAILITEM> _UpdateList = new List<PKS_ZC_EMAILITEM>();

        private readonly List<ulong> _RemoveList = new List<ulong>();

        public PKS_ZC_UPDATE_EMAILITEMS() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    [ProtoMember(1, IsRequired = true, Name="InstanceId", DataFormat = DataFormat.TwosComplement)]
    public int InstanceId {
      get { return _InstanceId; }
      set { _InstanceId = value; }
    }

    /// <summary>
    /// Each PKS_ZC_EMAILITEM is written as a length-prefixed sub-message under tag 2, and an empty
    /// list sends nothing.
    /// </summary>
    [ProtoMember(2, Name="UpdateList", DataFormat = DataFormat.Default)]
    public List<PKS_ZC_EMAILITEM> UpdateList {
        get {return _UpdateList;}
    }

    /// <summary>
    /// RemoveList entries are ulong varints of the same type as PKS_ZC_EMAILITEM.Uid. The class
    /// does not check whether an id also appears in UpdateList.
    /// </summary>
    [ProtoMember(3, Name="RemoveList", DataFormat = DataFormat.TwosComplement)]
    public List<ulong> RemoveList {
        get {return _RemoveList;}
    }

}
}
