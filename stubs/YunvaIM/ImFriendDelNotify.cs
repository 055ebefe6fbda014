// Stand-in for the Yunva IM SDK's reply class ImFriendDelNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImFriendDelNotify : YunvaMsgBase
    {
        public uint userId;
        public ImFriendDelNotify(object Parser)
        {
            uint parser = (uint)Parser;
            userId = YunVaImInterface.parser_get_uint32(parser, 1, 0);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_DEL_NOTIFY, this));
        }
    }
}
