// Stand-in for the Yunva IM SDK's reply class ImChannelPushMsgNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImChannelPushMsgNotify : YunvaMsgBase
    {
        public string wildCard;
        public string msg;
        public ImChannelPushMsgNotify(object Parser)
        {
            uint parser = (uint)Parser;
            wildCard = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 1, 0), false);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_PUSHMSG_NOTIFY, this));
        }
    }
}
