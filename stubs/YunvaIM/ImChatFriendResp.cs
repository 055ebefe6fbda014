// Stand-in for the Yunva IM SDK's reply class ImChatFriendResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImChatFriendResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public uint userId;
        public string flag;
        public ImChatFriendResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            userId = YunVaImInterface.parser_get_uint32(parser, 3, 0);
            flag = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 4, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHATFRIEND_MESSAGE_RESP, this));
        }
    }
}
