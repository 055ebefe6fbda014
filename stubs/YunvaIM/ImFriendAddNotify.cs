// Stand-in for the Yunva IM SDK's reply class ImFriendAddNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImFriendAddNotify : YunvaMsgBase
    {
        public uint userId;
        public string greet;
        public ImFriendAddNotify(object Parser)
        {
            uint parser = (uint)Parser;
            userId = YunVaImInterface.parser_get_uint32(parser, 1, 0);
            greet = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_FRIEND_ADD_NOTIFY, this));
        }
    }
}
