// The 6-byte frame head, payload length then message id.
namespace SocketShared
{
    public struct SocketHeader
    {
        public const int Size = 6;
        public ushort length;
        public uint msg;

        public SocketHeader(ushort length, uint msg)
        {
            this.length = length;
            this.msg = msg;
        }
    }
}
