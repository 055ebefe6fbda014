/*
 * Describes one monster for the client: instance and type ids, current and maximum hp, facing
 * angle, 2D position and active buffs. PKS_ZC_MONSTER_REMOVE names the monster by the same
 * instance id. Every scalar is a required varint int, the position is a nested PKS_ZC_VEC2 message
 * and the buffs are a repeated list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_MONSTER_INFO")]
  public class PKS_ZC_MONSTER_INFO : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_MONSTER_INFO() {}
    
    private int _instance_id;
    private int _type_id;
    private int _hp;
    private int _hp_max;
    /// <summary>
    /// angle is an int, so any fractional facing is dropped before it is stored here. The unit is
    /// whatever the code filling it uses.
    /// </summary>
    private int _angle;
    private PKS_ZC_VEC2 _pos;
    /// <summary>
    /// Readonly and created with the object. protobuf-net appends decoded buffs into it through the
    /// getter, and a monster with no buffs decodes with an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PKS_ZC_BUFF> _buff_list = new global::System.Collections.Generic.List<PKS_ZC_BUFF>();

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type_id
    {
      get { return _type_id; }
      set { _type_id = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hp_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp_max
    {
      get { return _hp_max; }
      set { _hp_max = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"angle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int angle
    {
      get { return _angle; }
      set { _angle = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_VEC2 pos
    {
      get { return _pos; }
      set { _pos = value; }
    }

    [global::ProtoBuf.ProtoMember(7, Name=@"buff_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PKS_ZC_BUFF> buff_list
    {
      get { return _buff_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
