/*
 * Exposes an IProtoSerializer through a read-only property.
 */
namespace ProtoBuf.Serializers
{
    interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}
