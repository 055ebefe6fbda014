// Stand-in for the Yunva IM SDK's reply class ImChannelMessageNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImChannelMessageNotify : YunvaMsgBase
    {
        public uint userId;
        public string messageBody;
        public string nickname;
        public string ext1;
        public string ext2;
        public int channel;
        public string wildcard;
        public uint messageType;
        public uint voiceDuration;
        public string attach;
        public ImChannelMessageNotify(object Parser)
        {
            uint parser = (uint)Parser;
            userId = YunVaImInterface.parser_get_uint32(parser, 1, 0);
            messageBody = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            nickname = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 3, 0), false);
            ext1 = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 4, 0), false);
            ext2 = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 5, 0), false);
            channel = YunVaImInterface.parser_get_integer(parser, 6, 0);
            wildcard = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 7, 0), false);
            messageType = YunVaImInterface.parser_get_uint32(parser, 8, 0);
            voiceDuration = YunVaImInterface.parser_get_uint32(parser, 9, 0);
            attach = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 10, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, this));
        }
    }
}
