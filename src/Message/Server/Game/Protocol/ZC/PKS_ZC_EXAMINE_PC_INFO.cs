/*
 * Carries a snapshot of one character as a protobuf-net message: a numeric Uid, Name and JobId
 * strings, Level, Power, a repeated VipLevel list, and three int fields named Online, Root and
 * SendHeart. Every scalar field is required, and VipLevel is the only field that can be absent
 * from the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_EXAMINE_PC_INFO")]
[Serializable()]
public class PKS_ZC_EXAMINE_PC_INFO : IExtensible {
        private int _Uid;
        private string _Name;
        /// <summary>
        /// JobId is a string on the wire, not an int, so both sides must exchange it as text.
        /// </summary>
        private string _JobId;
        private int _Level;
        private int _Power;
        private readonly List<int> _VipLevel = new List<int>();
        private int _Online;
        private int _Root;
        private int _SendHeart;
        private IExtension extensionObject;

        public PKS_ZC_EXAMINE_PC_INFO() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    [ProtoMember(1, IsRequired = true, Name="Uid", DataFormat = DataFormat.TwosComplement)]
    public int Uid {
      get { return _Uid; }
      set { _Uid = value; }
    }

    [ProtoMember(2, IsRequired = true, Name="Name", DataFormat = DataFormat.Default)]
    public string Name {
      get { return _Name; }
      set { _Name = value; }
    }

    [ProtoMember(3, IsRequired = true, Name="JobId", DataFormat = DataFormat.Default)]
    public string JobId {
      get { return _JobId; }
      set { _JobId = value; }
    }

    [ProtoMember(4, IsRequired = true, Name="Level", DataFormat = DataFormat.TwosComplement)]
    public int Level {
      get { return _Level; }
      set { _Level = value; }
    }

    [ProtoMember(5, IsRequired = true, Name="Power", DataFormat = DataFormat.TwosComplement)]
    public int Power {
      get { return _Power; }
      set { _Power = value; }
    }

    /// <summary>
    /// VipLevel is an int list with no setter and without packing, so each value is written with
    /// its own tag 6 header. An empty list sends nothing.
    /// </summary>
    [ProtoMember(6, Name="VipLevel", DataFormat = DataFormat.TwosComplement)]
    public List<int> VipLevel {
        get {return _VipLevel;}
    }

    /// <summary>
    /// Online, Root and SendHeart are plain ints, and the class gives their values no meaning or
    /// range, so any int is accepted on read.
    /// </summary>
    [ProtoMember(7, IsRequired = true, Name="Online", DataFormat = DataFormat.TwosComplement)]
    public int Online {
      get { return _Online; }
      set { _Online = value; }
    }

    [ProtoMember(8, IsRequired = true, Name="Root", DataFormat = DataFormat.TwosComplement)]
    public int Root {
      get { return _Root; }
      set { _Root = value; }
    }

    [ProtoMember(9, IsRequired = true, Name="SendHeart", DataFormat = DataFormat.TwosComplement)]
    public int SendHeart {
      get { return _SendHeart; }
      set { _SendHeart = value; }
    }
}
}
