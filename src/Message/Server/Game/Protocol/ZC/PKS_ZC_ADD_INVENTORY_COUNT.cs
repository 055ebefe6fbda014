/*
 * Defines a protobuf-net message with one required field: Result at tag 1, which carries a RESULT
 * enum value.
 */
using System;
using ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
[ProtoContract(Name="PKS_ZC_ADD_INVENTORY_COUNT")]
[Serializable()]
public class PKS_ZC_ADD_INVENTORY_COUNT : IExtensible {
        private PKS_ZC_ADD_INVENTORY_COUNT.RESULT _Result;
        private IExtension extensionObject;

        public PKS_ZC_ADD_INVENTORY_COUNT() {}
/// <summary>
/// Gives protobuf-net a place to keep fields whose tag numbers this class does not declare. The
/// store is created only when createIfMissing is true, and the fields it holds are written again on
/// a read-then-write round trip.
/// </summary>
IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    /// <summary>
    /// IsRequired makes protobuf-net write tag 1 even for SUCCESS (0), so the field is present on
    /// every send.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="Result", DataFormat = DataFormat.TwosComplement)]
    public PKS_ZC_ADD_INVENTORY_COUNT.RESULT Result {
      get { return _Result; }
      set { _Result = value; }
    }

    [ProtoContract(Name="RESULT")]
    public enum RESULT {
      [ProtoEnum(Name="SUCCESS", Value=0)]
      SUCCESS = 0,
      [ProtoEnum(Name="NO_DIAMOND", Value=1)]
      NO_DIAMOND = 1
    }
}
}
