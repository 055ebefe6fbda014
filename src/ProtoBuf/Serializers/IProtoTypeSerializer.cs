/*
 * Adds to IProtoSerializer calls for creating instances from a ProtoReader and for running
 * per-type callbacks.
 */
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
    }
}
