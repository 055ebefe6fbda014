/*
 * Reads the upload-location result and message from parser fields 1 and 2, logs them and enqueues
 * itself as IM_UPLOAD_LOCATION_RESP.
 */
namespace YunvaIM
{
    public class ImUploadLocationResp : YunvaMsgBase
    {
        public int result;//返回结果
        public string msg;//返回错误信息

        public ImUploadLocationResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            YunvaLogPrint.YvDebugLog("ImUploadLocationResp", string.Format("result:{0},msg:{1}",
                result, msg));
            // Queued last, after both fields and the log, so the event carries a complete object.
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_UPLOAD_LOCATION_RESP, this));

        }
    }
}
