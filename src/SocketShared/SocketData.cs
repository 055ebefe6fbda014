// One frame, its head and its payload.
namespace SocketShared
{
    public class SocketData
    {
        public SocketHeader header;
        public byte[] data;

        public SocketData(SocketHeader header, byte[] data)
        {
            this.header = header;
            this.data = data;
        }
    }
}
