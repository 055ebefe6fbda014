/*
 * Carries an attacker id, an attack speed and a list of PKS_ZC_DAMAGE sub-messages as one
 * protobuf-net message. The buff-damage and skill messages use the same PKS_ZC_DAMAGE type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_CHARACTER_ATTACK")]
[Serializable()]
public class PKS_ZC_CHARACTER_ATTACK : IExtensible {
        private int _attacker_id;
        private int _attack_speed;
        private IExtension extensionObject;

        private readonly List<PKS_ZC_DAMAGE> _damage_list = new List<PKS_ZC_DAMAGE>();

        public PKS_ZC_CHARACTER_ATTACK() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    /// <summary>
    /// TwosComplement on an int is a plain varint, so a negative id such as -1 costs ten bytes on
    /// the wire, while small positive ids cost one or two.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="attacker_id", DataFormat = DataFormat.TwosComplement)]
    public int attacker_id {
      get { return _attacker_id; }
      set { _attacker_id = value; }
    }

    [ProtoMember(2, IsRequired = true, Name="attack_speed", DataFormat = DataFormat.TwosComplement)]
    public int attack_speed {
      get { return _attack_speed; }
      set { _attack_speed = value; }
    }

    /// <summary>
    /// There is no setter, so callers add PKS_ZC_DAMAGE entries to the existing list instead of
    /// assigning a new one.
    /// </summary>
    [ProtoMember(3, Name="damage_list", DataFormat = DataFormat.Default)]
    public List<PKS_ZC_DAMAGE> damage_list {
        get {return _damage_list;}
    }

}
}
