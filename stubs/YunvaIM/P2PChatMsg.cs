// Stand-in for the Yunva IM SDK's P2PChatMsg: one person-to-person message.
namespace YunvaIM
{
    public class P2PChatMsg
    {
        public uint userID;
        public string name;
        public string signature;
        public string headUrl;
        public uint sendTime;
        public int type;
        public string data;
        public string imageUrl;
        public uint audioTime;
        public string attach;
        public string ext1;
        public uint cloudMsgID;
        public string cloudResource;

        public P2PChatMsg(uint parser)
        {
            userID = YunVaImInterface.parser_get_uint32(parser, 1, 0);
            name = YunVaImInterface.parser_get_string(parser, 2, 0);
            signature = YunVaImInterface.parser_get_string(parser, 3, 0);
            headUrl = YunVaImInterface.parser_get_string(parser, 4, 0);
            sendTime = YunVaImInterface.parser_get_uint32(parser, 5, 0);
            type = YunVaImInterface.parser_get_integer(parser, 6, 0);
            data = YunVaImInterface.parser_get_string(parser, 7, 0);
            imageUrl = YunVaImInterface.parser_get_string(parser, 8, 0);
            audioTime = YunVaImInterface.parser_get_uint32(parser, 9, 0);
            attach = YunVaImInterface.parser_get_string(parser, 10, 0);
            ext1 = YunVaImInterface.parser_get_string(parser, 11, 0);
            cloudMsgID = YunVaImInterface.parser_get_uint32(parser, 12, 0);
            cloudResource = YunVaImInterface.parser_get_string(parser, 13, 0);
        }
    }
}
