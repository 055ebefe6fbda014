// Stand-in for the Yunva IM SDK's reply class ImCloudMsgLimitResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImCloudMsgLimitResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string source;
        public uint id;
        public uint index;
        public int limit;
        public uint results;
        public ImCloudMsgLimitResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            source = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0), false);
            id = YunVaImInterface.parser_get_uint32(parser, 4, 0);
            index = YunVaImInterface.parser_get_uint32(parser, 5, 0);
            limit = YunVaImInterface.parser_get_integer(parser, 6, 0);
            results = YunVaImInterface.parser_get_uint32(parser, 7, 0);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CLOUDMSG_LIMIT_RESP, this));
        }
    }
}
