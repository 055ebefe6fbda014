// Stand-in for the Yunva IM SDK's reply class IMLoginResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class IMLoginResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string nickName;
        public uint userId;
        public string iconUrl;
        public IMLoginResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            nickName = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0), false);
            userId = YunVaImInterface.parser_get_uint32(parser, 4, 0);
            iconUrl = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 5, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_LOGIN_RESP, this));
        }
    }
}
