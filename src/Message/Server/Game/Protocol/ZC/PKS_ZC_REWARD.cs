/*
 * Carries required OwnerId and TargetId ints plus two repeated int lists, RewardId and RewardNum,
 * as one protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_REWARD")]
[Serializable()]
public class PKS_ZC_REWARD : IExtensible {
        private int _OwnerId;
        private int _TargetId;
        private IExtension extensionObject;

        private readonly List<int> _RewardId = new List<int>();

        private readonly List<int> _RewardNum = new List<int>();

        public PKS_ZC_REWARD() {}
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    [ProtoMember(1, IsRequired = true, Name="OwnerId", DataFormat = DataFormat.TwosComplement)]
    public int OwnerId {
      get { return _OwnerId; }
      set { _OwnerId = value; }
    }

    [ProtoMember(2, IsRequired = true, Name="TargetId", DataFormat = DataFormat.TwosComplement)]
    public int TargetId {
      get { return _TargetId; }
      set { _TargetId = value; }
    }

    /// <summary>
    /// RewardId and RewardNum are independent, unpacked repeated fields at tags 3 and 4. Nothing
    /// here keeps their counts equal, so a reader that pairs them by index has to check both
    /// counts.
    /// </summary>
    [ProtoMember(3, Name="RewardId", DataFormat = DataFormat.TwosComplement)]
    public List<int> RewardId {
        get {return _RewardId;}
    }

    [ProtoMember(4, Name="RewardNum", DataFormat = DataFormat.TwosComplement)]
    public List<int> RewardNum {
        get {return _RewardNum;}
    }

}
}
