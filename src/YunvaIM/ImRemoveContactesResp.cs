/*
 * Reads the remove-contact result, message and user id from parser fields 1 to 3, logs them and
 * enqueues itself as IM_REMOVE_CONTACTES_RESP.
 */
namespace YunvaIM
{
    public class ImRemoveContactesResp : YunvaMsgBase
    {
        public int result;//返回结果
        public string msg;//错误信息
        public int userId;

        public ImRemoveContactesResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            userId = YunVaImInterface.parser_get_integer(parser, 3, 0);
            YunvaLogPrint.YvDebugLog("ImRemoveContactesResp", string.Format("result:{0},msg:{1},userId:{2}",
                result, msg, userId));
            // Enqueued only after every field is read, so a consumer of the event sees a filled
            // object.
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_REMOVE_CONTACTES_RESP, this));
        }
    }
}
