/*
 * Carries an instance_id and two float coordinate pairs, posX/posZ and input_posX/input_posZ, as a
 * protobuf-net message. No Y coordinate is carried.
 */
using System;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_SKILL_SKILLPROCESS")]
[Serializable()]
public class PKS_ZC_SKILL_SKILLPROCESS : IExtensible {
        private int _instance_id;
        private float _posX;
        private float _posZ;
        private float _input_posX;
        private float _input_posZ;
        private IExtension extensionObject;

        public PKS_ZC_SKILL_SKILLPROCESS() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    [ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = DataFormat.TwosComplement)]
    public int instance_id {
      get { return _instance_id; }
      set { _instance_id = value; }
    }

    /// <summary>
    /// posX and posZ at tags 2 and 3 form one point, and each is a four-byte FixedSize float.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name="posX", DataFormat = DataFormat.FixedSize)]
    public float posX {
      get { return _posX; }
      set { _posX = value; }
    }

    [ProtoMember(3, IsRequired = true, Name="posZ", DataFormat = DataFormat.FixedSize)]
    public float posZ {
      get { return _posZ; }
      set { _posZ = value; }
    }

    /// <summary>
    /// input_posX and input_posZ at tags 4 and 5 form a second point, kept separate from the first,
    /// and the class does no arithmetic between the two.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name="input_posX", DataFormat = DataFormat.FixedSize)]
    public float input_posX {
      get { return _input_posX; }
      set { _input_posX = value; }
    }

    [ProtoMember(5, IsRequired = true, Name="input_posZ", DataFormat = DataFormat.FixedSize)]
    public float input_posZ {
      get { return _input_posZ; }
      set { _input_posZ = value; }
    }

}
}
