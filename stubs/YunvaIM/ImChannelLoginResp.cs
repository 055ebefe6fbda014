// Stand-in for the Yunva IM SDK's reply class ImChannelLoginResp: the channels (wildcards) joined at sign-in.
using System.Collections.Generic;
namespace YunvaIM
{
    public class ImChannelLoginResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public List<string> wildCard = new List<string>();
        public ImChannelLoginResp(object Parser)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            for (int i = 0; !YunVaImInterface.parser_is_empty(parser, 3, i); i++)
                wildCard.Add(YunVaImInterface.parser_get_string(parser, 3, i));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_LOGIN_RESP, this));
        }
    }
}
