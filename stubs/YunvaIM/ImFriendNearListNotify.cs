// Stand-in for the Yunva IM SDK's reply class ImFriendNearListNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImFriendNearListNotify : YunvaMsgBase
    {
        public int result;
        public ImFriendNearListNotify(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_NEARLIST_NOTIFY, this));
        }
    }
}
