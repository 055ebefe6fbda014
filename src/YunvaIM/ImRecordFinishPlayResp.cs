/*
 * Reads the finish-play result, description and extension from parser fields 1 to 3, then enqueues
 * itself as IM_RECORD_FINISHPLAY_RESP.
 */
namespace YunvaIM
{
    public class ImRecordFinishPlayResp : YunvaMsgBase
    {
        public uint result;//返回结果
        public string describe;//错误信息
        public string ext;//扩展字段
        public ImRecordFinishPlayResp(object Parser)
        {
            // Parser must hold a boxed uint; unboxing any other type throws InvalidCastException.
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_uint32(parser, 1, 0);
            describe = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            ext = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0), false);
            // Here the event is queued before logging, but only after all three fields are filled.
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECORD_FINISHPLAY_RESP, this));

            YunvaLogPrint.YvDebugLog("ImRecordFinishPlayResp", string.Format("result:{0},describe:{1},ext:{2}",
                result, describe, ext));
        }

    }
}
