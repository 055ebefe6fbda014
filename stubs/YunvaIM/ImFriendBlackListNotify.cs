// Stand-in for the Yunva IM SDK's reply class ImFriendBlackListNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImFriendBlackListNotify : YunvaMsgBase
    {
        public int result;
        public ImFriendBlackListNotify(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_BLACKLIST_NOTIFY, this));
        }
    }
}
