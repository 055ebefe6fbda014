/*
 * Carries six skill ids as six separate required int fields at tags 1 to 6, not as a repeated
 * list, so the contract fixes the count at six.
 */
using System;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_SKILL_LIST")]
[Serializable()]
public class PKS_ZC_SKILL_LIST : IExtensible {
        private int _SkillId1;
        private int _SkillId2;
        private int _SkillId3;
        private int _SkillId4;
        private int _SkillId5;
        private int _SkillId6;
        private IExtension extensionObject;

        public PKS_ZC_SKILL_LIST() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    /// <summary>
    /// Every slot is always written, so a message with all six slots at 0 still takes twelve bytes:
    /// one tag byte and one value byte for each field.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="SkillId1", DataFormat = DataFormat.TwosComplement)]
    public int SkillId1 {
      get { return _SkillId1; }
      set { _SkillId1 = value; }
    }

    [ProtoMember(2, IsRequired = true, Name="SkillId2", DataFormat = DataFormat.TwosComplement)]
    public int SkillId2 {
      get { return _SkillId2; }
      set { _SkillId2 = value; }
    }

    [ProtoMember(3, IsRequired = true, Name="SkillId3", DataFormat = DataFormat.TwosComplement)]
    public int SkillId3 {
      get { return _SkillId3; }
      set { _SkillId3 = value; }
    }

    [ProtoMember(4, IsRequired = true, Name="SkillId4", DataFormat = DataFormat.TwosComplement)]
    public int SkillId4 {
      get { return _SkillId4; }
      set { _SkillId4 = value; }
    }

    [ProtoMember(5, IsRequired = true, Name="SkillId5", DataFormat = DataFormat.TwosComplement)]
    public int SkillId5 {
      get { return _SkillId5; }
      set { _SkillId5 = value; }
    }

    /// <summary>
    /// If a newer sender adds a tag this class does not declare, such as a seventh slot, the reader
    /// stores it in the extension object instead of mapping it to a property.
    /// </summary>
    [ProtoMember(6, IsRequired = true, Name="SkillId6", DataFormat = DataFormat.TwosComplement)]
    public int SkillId6 {
      get { return _SkillId6; }
      set { _SkillId6 = value; }
    }

}
}
