// Stand-in for the Yunva IM SDK's reply class ImLBSGetSpportLangResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImLBSGetSpportLangResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public ImLBSGetSpportLangResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_LBS_GET_SPPORT_LANG_RESP, this));
        }
    }
}
