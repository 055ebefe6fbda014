/*
 * Carries the outcome of a skill use as one protobuf-net message: attacker and skill ids, a
 * RESULT_TYPE outcome, a list of PKS_ZC_DAMAGE results, and five floats for position, HoldTime and
 * angle. All scalar fields are required, so each one is written on every send, even at its default
 * value. The ids sit at tags 1 and 2, the list at tag 3, and the remaining scalars at tags 4 to 9,
 * and a decoder on the other side must use the same numbering.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_CHARACTER_SKILL")]
[Serializable()]
public class PKS_ZC_CHARACTER_SKILL : IExtensible {
        private int _attacker_id;
        private int _skill_id;
        private PKS_ZC_CHARACTER_SKILL.RESULT_TYPE _type;
        private float _PosX;
        private float _PosY;
        private float _HoldTime;
        private float _angleX;
        private float _angleY;
        private IExtension extensionObject;

        private readonly List<PKS_ZC_DAMAGE> _damage_list = new List<PKS_ZC_DAMAGE>();

        public PKS_ZC_CHARACTER_SKILL() {}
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

    /// <summary>
    /// Tag 3 is the only optional field in this message, and an empty list leaves it off the wire
    /// entirely.
    /// </summary>
    [ProtoMember(3, Name="damage_list", DataFormat = DataFormat.Default)]
    public List<PKS_ZC_DAMAGE> damage_list {
        get {return _damage_list;}
    }

    /// <summary>
    /// The enum is written as the varint of its underlying number, so NEEDCHARGE goes out as 4.
    /// SUCCESS (0) is still written because the member is required.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
    public PKS_ZC_CHARACTER_SKILL.RESULT_TYPE type {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// PosX and PosY at tags 5 and 6 are two separate four-byte FixedSize floats, not a packed
    /// pair. angleX and angleY at tags 8 and 9 follow the same pattern.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name="PosX", DataFormat = DataFormat.FixedSize)]
    public float PosX {
      get { return _PosX; }
      set { _PosX = value; }
    }

    [ProtoMember(6, IsRequired = true, Name="PosY", DataFormat = DataFormat.FixedSize)]
    public float PosY {
      get { return _PosY; }
      set { _PosY = value; }
    }

    [ProtoMember(7, IsRequired = true, Name="HoldTime", DataFormat = DataFormat.FixedSize)]
    public float HoldTime {
      get { return _HoldTime; }
      set { _HoldTime = value; }
    }

    [ProtoMember(8, IsRequired = true, Name="angleX", DataFormat = DataFormat.FixedSize)]
    public float angleX {
      get { return _angleX; }
      set { _angleX = value; }
    }

    [ProtoMember(9, IsRequired = true, Name="angleY", DataFormat = DataFormat.FixedSize)]
    public float angleY {
      get { return _angleY; }
      set { _angleY = value; }
    }

    /// <summary>
    /// Because it is nested, this enum's full name is PKS_ZC_CHARACTER_SKILL.RESULT_TYPE, and it
    /// does not clash with the RESULT_TYPE nested in PKS_ZC_DAMAGE. The ProtoEnum values fix the
    /// numbers sent on the wire.
    /// </summary>
    [ProtoContract(Name="RESULT_TYPE")]
    public enum RESULT_TYPE {
      [ProtoEnum(Name="SUCCESS", Value=0)]
      SUCCESS = 0,
      [ProtoEnum(Name="NOTCOOLDOWN", Value=1)]
      NOTCOOLDOWN = 1,
      [ProtoEnum(Name="CHANGE_SKILL", Value=2)]
      CHANGE_SKILL = 2,
      [ProtoEnum(Name="COOLDOWN_SKILL", Value=3)]
      COOLDOWN_SKILL = 3,
      [ProtoEnum(Name="NEEDCHARGE", Value=4)]
      NEEDCHARGE = 4
    }
}
}
