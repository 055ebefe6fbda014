/*
 * Defines a message that carries dungeon progress. It holds a list of PKS_ZC_DUNGEON_STATE entries
 * under tag 1 and two lists of AreaReward pairs under tags 2 and 3. protobuf-net matches members
 * by these tag numbers rather than by property names, so both ends must agree on the tags while
 * the properties can be renamed freely. None of the lists has a setter, so deserialization adds
 * items to the lists that already exist.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace Message.Server.Game.Protocol.ZC {
  
  #region Messages
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_DUNGEONSTATES")]
  public partial class PKS_ZC_DUNGEONSTATES : pb::IExtensible {
    /// <summary>
    /// The list is created once and is readonly, so it is never null. An empty list writes no tag 1
    /// entries, and a reader cannot tell an empty list from a missing one.
    /// </summary>
    private readonly scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_STATE> _DungeonStates = new scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_STATE>();
    /// <summary>
    /// The normal and elite reward lists use the same AreaReward type and differ only in their tag,
    /// 2 or 3.
    /// </summary>
    private readonly scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEONSTATES.AreaReward> _normalAreaReward = new scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEONSTATES.AreaReward>();
    private readonly scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEONSTATES.AreaReward> _eliteAreaReward = new scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEONSTATES.AreaReward>();
    private pb::IExtension extensionObject;
    public PKS_ZC_DUNGEONSTATES() {}
    
    [global::ProtoBuf.ProtoMember(1, Name=@"DungeonStates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_STATE> DungeonStates {
      get { return _DungeonStates; }
    }
    
    [global::ProtoBuf.ProtoMember(2, Name=@"normalAreaReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEONSTATES.AreaReward> normalAreaReward {
      get { return _normalAreaReward; }
    }
    
    [global::ProtoBuf.ProtoMember(3, Name=@"eliteAreaReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEONSTATES.AreaReward> eliteAreaReward {
      get { return _eliteAreaReward; }
    }
    
    /// <summary>
    /// Creates the extension store only when createIfMissing is true. It keeps fields whose tags
    /// this class does not declare, so they are written back out when the message is serialized
    /// again.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AreaReward")]
    public partial class AreaReward : pb::IExtensible {
      private int _areaId;
      private int _step;
      private pb::IExtension extensionObject;
      public AreaReward() {}
      
      /// <summary>
      /// Both AreaReward fields are required, so protobuf-net writes them even when they are 0. An
      /// areaId of 0 with a step of 0 still appears on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int areaId {
        get { return _areaId; }
        set { _areaId = value; }
      }
      
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int step {
        get { return _step; }
        set { _step = value; }
      }
      
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
        return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }
  
  }
  #endregion
  
}

#endregion Designer generated code
