// Stand-in for the Yunva IM SDK's reply class ImFriendListNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImFriendListNotify : YunvaMsgBase
    {
        public int result;
        public ImFriendListNotify(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_LIST_NOTIFY, this));
        }
    }
}
