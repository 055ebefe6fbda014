// Stand-in for the Yunva IM SDK's reply class ImChannelSendMsgResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImChannelSendMsgResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string expand;
        public string wildCard;
        public ImChannelSendMsgResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            expand = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0), false);
            wildCard = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 4, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_SEND_MSG_RESP, this));
        }
    }
}
