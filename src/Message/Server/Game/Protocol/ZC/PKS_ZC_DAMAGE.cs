/*
 * Describes the effect on one target as a protobuf-net sub-message carried in the damage_list of
 * the attack, buff-damage and skill messages. It holds a target id, a RESULT_TYPE, hit and
 * critical flags, two damage amounts and an hp_result value. All seven fields are required, so
 * every entry is written with all of them.
 */
using System;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_DAMAGE")]
[Serializable()]
public class PKS_ZC_DAMAGE : IExtensible {
        private int _target_id;
        private PKS_ZC_DAMAGE.RESULT_TYPE _type;
        private bool _is_critical;
        private bool _is_hit;
        private int _damage;
        private int _damage_fixed;
        private int _hp_result;
        private IExtension extensionObject;

        public PKS_ZC_DAMAGE() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    [ProtoMember(1, IsRequired = true, Name="target_id", DataFormat = DataFormat.TwosComplement)]
    public int target_id {
      get { return _target_id; }
      set { _target_id = value; }
    }

    [ProtoMember(2, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
    public PKS_ZC_DAMAGE.RESULT_TYPE type {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// A bool with DataFormat.Default is a one-byte varint holding 0 or 1, and because it is
    /// required, false is still written.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name="is_critical", DataFormat = DataFormat.Default)]
    public bool is_critical {
      get { return _is_critical; }
      set { _is_critical = value; }
    }

    [ProtoMember(4, IsRequired = true, Name="is_hit", DataFormat = DataFormat.Default)]
    public bool is_hit {
      get { return _is_hit; }
      set { _is_hit = value; }
    }

    /// <summary>
    /// damage and damage_fixed are separate int fields at tags 5 and 6, and the shown code never
    /// combines them. A negative value in either costs ten bytes as a plain varint.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name="damage", DataFormat = DataFormat.TwosComplement)]
    public int damage {
      get { return _damage; }
      set { _damage = value; }
    }

    [ProtoMember(6, IsRequired = true, Name="damage_fixed", DataFormat = DataFormat.TwosComplement)]
    public int damage_fixed {
      get { return _damage_fixed; }
      set { _damage_fixed = value; }
    }

    [ProtoMember(7, IsRequired = true, Name="hp_result", DataFormat = DataFormat.TwosComplement)]
    public int hp_result {
      get { return _hp_result; }
      set { _hp_result = value; }
    }

    /// <summary>
    /// Critical (5) is an enum value of its own, separate from the is_critical flag at tag 3, and
    /// nothing in this class keeps the two consistent.
    /// </summary>
    [ProtoContract(Name="RESULT_TYPE")]
    public enum RESULT_TYPE {
      [ProtoEnum(Name="NONE", Value=0)]
      NONE = 0,
      [ProtoEnum(Name="BLOCKED", Value=1)]
      BLOCKED = 1,
      [ProtoEnum(Name="DODGE", Value=2)]
      DODGE = 2,
      [ProtoEnum(Name="DEAD", Value=3)]
      DEAD = 3,
      [ProtoEnum(Name="ADDHP", Value=4)]
      ADDHP = 4,
      [ProtoEnum(Name="Critical", Value=5)]
      Critical = 5
    }
}
}
