/*
 * Defines a protobuf-net message whose only value is a nested CharacterState enum, written at
 * field 1 as a varint of its number. The field is required, so an unset instance still sends IDLE,
 * the 0 member. Fields it does not declare are kept in its extension store, created when first
 * needed.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CHANGE_STATE")]
    public class PKS_CZ_CHANGE_STATE : pb::IExtensible {
        /// <summary>
        /// Begins as IDLE because enum fields default to 0.
        /// </summary>
        private PKS_CZ_CHANGE_STATE.CharacterState _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_CZ_CHANGE_STATE.CharacterState Type {
            get { return _Type; }
            set { _Type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Eight states numbered 0 to 7 in declaration order. The number travels on the wire, so
        /// DEAD is sent as tag 0x08 followed by 0x06.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"CharacterState")]
         public enum CharacterState {
            [global::ProtoBuf.ProtoEnum(Name=@"IDLE", Value=0)]
            IDLE = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"RUN", Value=1)]
            RUN = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"ATTACK", Value=2)]
            ATTACK = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"SKILL", Value=3)]
            SKILL = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"CHASE", Value=4)]
            CHASE = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"RETURN", Value=5)]
            RETURN = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"DEAD", Value=6)]
            DEAD = 6,
            [global::ProtoBuf.ProtoEnum(Name=@"WAIT", Value=7)]
            WAIT = 7
         }
  
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
