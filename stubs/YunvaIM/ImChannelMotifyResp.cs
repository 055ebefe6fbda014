// Stand-in for the Yunva IM SDK's reply class ImChannelMotifyResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImChannelMotifyResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public int operate;
        public string wildCard;
        public int channel;
        public ImChannelMotifyResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            operate = YunVaImInterface.parser_get_integer(parser, 3, 0);
            wildCard = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 4, 0), false);
            channel = YunVaImInterface.parser_get_integer(parser, 5, 0);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_MODIFY_RESP, this));
        }
    }
}
