// Stand-in for the Yunva IM SDK's reply class ImGetThirdBindInfoResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImGetThirdBindInfoResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public ImGetThirdBindInfoResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_GET_THIRD_BIND_INFO_RESP, this));
        }
    }
}
