// Stand-in for the Yunva IM SDK's reply class ImReconnectionNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImReconnectionNotify : YunvaMsgBase
    {
        public uint userid;
        public ImReconnectionNotify(object Parser)
        {
            uint parser = (uint)Parser;
            userid = YunVaImInterface.parser_get_uint32(parser, 1, 0);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECONNECTION_NOTIFY, this));
        }
    }
}
