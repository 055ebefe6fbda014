// Stand-in for the Yunva IM SDK's reply class ImFriendSearchResp (friend search and recommendation).
namespace YunvaIM
{
    public class ImFriendSearchResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public ImFriendSearchResp(object Parser, ProtocolEnum type)
        {
            uint parser = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(parser, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(type, this));
        }
    }
}
