/*
 * Reports a SkillId, a NextId and a RESULT outcome as a protobuf-net message made of three
 * required varint fields.
 */
using System;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_SKILL_BREAKTHROUGH")]
[Serializable()]
public class PKS_ZC_SKILL_BREAKTHROUGH : IExtensible {
        private int _SkillId;
        private int _NextId;
        private PKS_ZC_SKILL_BREAKTHROUGH.RESULT _Result;
        private IExtension extensionObject;

        public PKS_ZC_SKILL_BREAKTHROUGH() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    [ProtoMember(1, IsRequired = true, Name="SkillId", DataFormat = DataFormat.TwosComplement)]
    public int SkillId {
      get { return _SkillId; }
      set { _SkillId = value; }
    }

    [ProtoMember(2, IsRequired = true, Name="NextId", DataFormat = DataFormat.TwosComplement)]
    public int NextId {
      get { return _NextId; }
      set { _NextId = value; }
    }

    /// <summary>
    /// Result is required, so SUCCESS (0) and FAILED (1) are both always present on the wire.
    /// NextId is sent whatever the Result, since the class sets no link between the two.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name="Result", DataFormat = DataFormat.TwosComplement)]
    public PKS_ZC_SKILL_BREAKTHROUGH.RESULT Result {
      get { return _Result; }
      set { _Result = value; }
    }

    /// <summary>
    /// This is a separate nested RESULT type, distinct from PKS_ZC_ADD_INVENTORY_COUNT.RESULT even
    /// though both use 0 for SUCCESS.
    /// </summary>
    [ProtoContract(Name="RESULT")]
    public enum RESULT {
      [ProtoEnum(Name="SUCCESS", Value=0)]
      SUCCESS = 0,
      [ProtoEnum(Name="FAILED", Value=1)]
      FAILED = 1
    }
}
}
