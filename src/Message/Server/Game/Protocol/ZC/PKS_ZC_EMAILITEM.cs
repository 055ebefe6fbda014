/*
 * Describes one item entry as a protobuf-net sub-message, used in the UpdateList of
 * PKS_ZC_UPDATE_EMAILITEMS. Its ulong Uid has the same type as the entries of that message's
 * RemoveList, so one id form serves both updates and removals.
 */
using System;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_EMAILITEM")]
[Serializable()]
public class PKS_ZC_EMAILITEM : IExtensible {
        private ulong _Uid;
        private int _TypeId;
        private int _InfoType;
        private int _PileNum;
        private string _SendTime;
        private IExtension extensionObject;

        public PKS_ZC_EMAILITEM() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    /// <summary>
    /// A ulong with TwosComplement is a plain varint, so the full 64-bit range is carried in up to
    /// ten bytes without loss.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="Uid", DataFormat = DataFormat.TwosComplement)]
    public ulong Uid {
      get { return _Uid; }
      set { _Uid = value; }
    }

    [ProtoMember(2, IsRequired = true, Name="TypeId", DataFormat = DataFormat.TwosComplement)]
    public int TypeId {
      get { return _TypeId; }
      set { _TypeId = value; }
    }

    [ProtoMember(3, IsRequired = true, Name="InfoType", DataFormat = DataFormat.TwosComplement)]
    public int InfoType {
      get { return _InfoType; }
      set { _InfoType = value; }
    }

    [ProtoMember(4, IsRequired = true, Name="PileNum", DataFormat = DataFormat.TwosComplement)]
    public int PileNum {
      get { return _PileNum; }
      set { _PileNum = value; }
    }

    /// <summary>
    /// SendTime is sent as a length-prefixed UTF-8 string, and the class does not parse or check
    /// its format.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name="SendTime", DataFormat = DataFormat.Default)]
    public string SendTime {
      get { return _SendTime; }
      set { _SendTime = value; }
    }
}
}
