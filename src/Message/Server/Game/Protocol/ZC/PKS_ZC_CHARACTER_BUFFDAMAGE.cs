/*
 * Carries attacker, skill and buff ids, a list of PKS_ZC_DAMAGE results and a HoldTime float as
 * one protobuf-net message. The damage list sits at tag 4, between the scalar fields, because tag
 * numbers, not declaration order, give each field its identity on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_CHARACTER_BUFFDAMAGE")]
[Serializable()]
public class PKS_ZC_CHARACTER_BUFFDAMAGE : IExtensible {
        private int _attacker_id;
        private int _skill_id;
        private int _buff_id;
        private float _HoldTime;
        private IExtension extensionObject;

        private readonly List<PKS_ZC_DAMAGE> _damage_list = new List<PKS_ZC_DAMAGE>();

        public PKS_ZC_CHARACTER_BUFFDAMAGE() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    [ProtoMember(1, IsRequired = true, Name="attacker_id", DataFormat = DataFormat.TwosComplement)]
    public int attacker_id {
      get { return _attacker_id; }
      set { _attacker_id = value; }
    }

    [ProtoMember(2, IsRequired = true, Name="skill_id", DataFormat = DataFormat.TwosComplement)]
    public int skill_id {
      get { return _skill_id; }
      set { _skill_id = value; }
    }

    [ProtoMember(3, IsRequired = true, Name="buff_id", DataFormat = DataFormat.TwosComplement)]
    public int buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }

    /// <summary>
    /// This is an optional repeated field, so an empty list writes no tag 4 bytes. Merging into an
    /// existing instance appends to the entries already in the list rather than replacing them.
    /// </summary>
    [ProtoMember(4, Name="damage_list", DataFormat = DataFormat.Default)]
    public List<PKS_ZC_DAMAGE> damage_list {
        get {return _damage_list;}
    }

    /// <summary>
    /// HoldTime is required, so it is written as four fixed bytes even when it is 0.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name="HoldTime", DataFormat = DataFormat.FixedSize)]
    public float HoldTime {
      get { return _HoldTime; }
      set { _HoldTime = value; }
    }

}
}
