// Stand-in for the Yunva IM SDK's HistoryMsgInfo: one channel message of a history reply.
namespace YunvaIM
{
    public class HistoryMsgInfo
    {
        public uint index;
        public uint userId;
        public string messageBody;
        public string nickName;
        public string ext1;
        public string ext2;
        public int channel;
        public string wildCard;
        public uint messageType;
        public uint voiceDuration;
        public string attach;

        public HistoryMsgInfo(uint parser)
        {
            userId = YunVaImInterface.parser_get_uint32(parser, 1, 0);
            messageBody = YunVaImInterface.parser_get_string(parser, 2, 0);
            nickName = YunVaImInterface.parser_get_string(parser, 3, 0);
            ext1 = YunVaImInterface.parser_get_string(parser, 4, 0);
            ext2 = YunVaImInterface.parser_get_string(parser, 5, 0);
            channel = YunVaImInterface.parser_get_integer(parser, 6, 0);
            wildCard = YunVaImInterface.parser_get_string(parser, 7, 0);
            messageType = YunVaImInterface.parser_get_uint32(parser, 8, 0);
            voiceDuration = YunVaImInterface.parser_get_uint32(parser, 9, 0);
            attach = YunVaImInterface.parser_get_string(parser, 10, 0);
            index = YunVaImInterface.parser_get_uint32(parser, 11, 0);
        }
    }
}
