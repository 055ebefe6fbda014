/*
 * Describes one NPC for the client: instance id, display name, x and y position, angle and a quest
 * marker state from TYPE_QUEST. Unlike the monster and pet messages, position is sent as two
 * separate floats rather than a nested PKS_ZC_VEC2, and the message has no hp or buff data.
 */
using System;
using ProtoBuf;


namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_NPC_INFO")]
  public class PKS_ZC_NPC_INFO : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_NPC_INFO() {}
    
    private int _instance_id;
    private string _npcName;
    private float _x;
    private float _y;
    private int _angle;
    private PKS_ZC_NPC_INFO.TYPE_QUEST _quest_type;
    /// <summary>
    /// The wire values 0 to 3 come from each ProtoEnum Value. NONE at 0 is also the default of
    /// quest_type, so a new message shows no quest marker until the field is set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TYPE_QUEST")]
    public enum TYPE_QUEST
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"AVAIABLE", Value=1)]
      AVAIABLE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PRGORESS", Value=2)]
      PRGORESS = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"COMPLETE", Value=3)]
      COMPLETE = 3
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"npcName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string npcName
    {
      get { return _npcName; }
      set { _npcName = value; }
    }

    /// <summary>
    /// FixedSize writes x and y as exactly four bytes each in IEEE 754 form, so negative and
    /// fractional coordinates keep their exact bits, unlike the varint ints here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
      get { return _x; }
      set { _x = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y
    {
      get { return _y; }
      set { _y = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"angle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int angle
    {
      get { return _angle; }
      set { _angle = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"quest_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PKS_ZC_NPC_INFO.TYPE_QUEST quest_type
    {
      get { return _quest_type; }
      set { _quest_type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
