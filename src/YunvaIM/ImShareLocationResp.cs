/*
 * Reads the share-location result and message from parser fields 1 and 2, logs them and enqueues
 * itself as IM_SHARE_LOCATION_RESP.
 */
namespace YunvaIM
{
    public class ImShareLocationResp : YunvaMsgBase
    {
        public int result;//返回结果
        public string msg;//错误信息
        public ImShareLocationResp(object Parser)
        {
            uint parser = (uint)Parser;
            // Here result is read as a signed integer, unlike the uint result of the finish-play
            // response.
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            YunvaLogPrint.YvDebugLog("ImShareLocationResp", string.Format("result:{0},msg:{1}",
                result, msg));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_SHARE_LOCATION_RESP, this));
        }
    }
}
