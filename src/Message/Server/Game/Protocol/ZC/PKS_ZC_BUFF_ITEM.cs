/*
 * Describes one entry of PKS_ZC_BUFFS as a protobuf-net sub-message with five required fields, two
 * of which are floats.
 */
using System;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_BUFF_ITEM")]
[Serializable()]
public class PKS_ZC_BUFF_ITEM : IExtensible {
        private uint _Uid;
        private float _Time;
        private int _Id;
        private int _Count;
        private float _HoldingTime;
        private IExtension extensionObject;

        public PKS_ZC_BUFF_ITEM() {}
/// <summary>
/// Each class in these messages uses the same extension hook, so unknown tags are stored here
/// instead of being lost.
/// </summary>
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    /// <summary>
    /// Uid is unsigned, so TwosComplement gives a plain varint: values below 128 take one byte and
    /// 300 takes two.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="Uid", DataFormat = DataFormat.TwosComplement)]
    public uint Uid {
      get { return _Uid; }
      set { _Uid = value; }
    }

    /// <summary>
    /// A FixedSize float always takes four bytes after its tag, whatever the value. HoldingTime at
    /// tag 5 is encoded the same way.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name="Time", DataFormat = DataFormat.FixedSize)]
    public float Time {
      get { return _Time; }
      set { _Time = value; }
    }

    [ProtoMember(3, IsRequired = true, Name="Id", DataFormat = DataFormat.TwosComplement)]
    public int Id {
      get { return _Id; }
      set { _Id = value; }
    }

    [ProtoMember(4, IsRequired = true, Name="Count", DataFormat = DataFormat.TwosComplement)]
    public int Count {
      get { return _Count; }
      set { _Count = value; }
    }

    [ProtoMember(5, IsRequired = true, Name="HoldingTime", DataFormat = DataFormat.FixedSize)]
    public float HoldingTime {
      get { return _HoldingTime; }
      set { _HoldingTime = value; }
    }

}
}
