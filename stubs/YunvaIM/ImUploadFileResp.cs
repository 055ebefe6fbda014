// Stand-in for the Yunva IM SDK's reply class ImUploadFileResp: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImUploadFileResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string fileid;
        public string fileurl;
        public ImUploadFileResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            fileid = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0), false);
            fileurl = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 4, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_UPLOAD_FILE_RESP, this));
        }
    }
}
