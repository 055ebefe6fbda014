// Stand-in for the Yunva IM SDK's reply class ImDownLoadFileResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImDownLoadFileResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string filename;
        public string fileid;
        public ImDownLoadFileResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            filename = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0), false);
            fileid = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 4, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_DOWNLOAD_FILE_RESP, this));
        }
    }
}
