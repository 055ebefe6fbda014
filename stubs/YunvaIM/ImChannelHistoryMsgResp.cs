// Stand-in for the Yunva IM SDK's reply class ImChannelHistoryMsgResp: a channel's latest messages.
using System.Collections.Generic;
namespace YunvaIM
{
    public class ImChannelHistoryMsgResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public List<HistoryMsgInfo> historyList = new List<HistoryMsgInfo>();
        public ImChannelHistoryMsgResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            for (int i = 0; !YunVaImInterface.parser_is_empty(parser, 3, i); i++)
                historyList.Add(new HistoryMsgInfo(YunVaImInterface.parser_get_object(parser, 3, i)));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_HISTORY_MSG_RESP, this));
        }
    }
}
