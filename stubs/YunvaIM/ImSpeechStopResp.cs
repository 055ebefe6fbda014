// Stand-in for the Yunva IM SDK's reply class ImSpeechStopResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImSpeechStopResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string text;
        public string ext;
        public string url;
        public ImSpeechStopResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            text = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0), false);
            ext = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 4, 0), false);
            url = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 5, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_SPEECH_STOP_RESP, this));
        }
    }
}
