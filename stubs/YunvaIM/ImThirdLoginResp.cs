// Stand-in for the Yunva IM SDK's reply class ImThirdLoginResp: reads its fields from the parser and queues itself.
using YunvaIM;

public class ImThirdLoginResp : YunvaMsgBase
{
    public int result;
    public string msg;
    public uint userId;
    public string nickName;
    public string iconUrl;
    public string thirdUserId;
    public string thirdUseName;
    public ImThirdLoginResp(object Parser)
    {
        uint parser = (uint)Parser;
        result = YunVaImInterface.parser_get_integer(parser, 1, 0);
        msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
        userId = YunVaImInterface.parser_get_uint32(parser, 3, 0);
        nickName = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 4, 0), false);
        iconUrl = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 5, 0), false);
        thirdUserId = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 6, 0), false);
        thirdUseName = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 7, 0), false);
        YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_THIRD_LOGIN_RESP, this));
    }
}
