// Stand-in for the Yunva IM SDK's reply class ImRecordStopResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImRecordStopResp : YunvaMsgBase
    {
        public uint time;
        public string strfilepath;
        public string ext;
        public int result;
        public string msg;
        public ImRecordStopResp(object Parser)
        {
            uint parser = (uint)Parser;
            time = YunVaImInterface.parser_get_uint32(parser, 1, 0);
            strfilepath = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            ext = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0), false);
            result = YunVaImInterface.parser_get_integer(parser, 4, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 5, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECORD_STOP_RESP, this));
        }
    }
}
