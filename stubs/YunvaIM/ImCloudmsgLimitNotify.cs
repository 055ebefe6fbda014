// Stand-in for the Yunva IM SDK's notify class ImCloudmsgLimitNotify: one stored message of a cloud-message request.
namespace YunvaIM
{
    public class ImCloudmsgLimitNotify : YunvaMsgBase
    {
        public string source;
        public uint id;
        public P2PChatMsg chatMsg;
        public ImCloudmsgLimitNotify(object Parser)
        {
            uint parser = (uint)Parser;
            source = YunVaImInterface.parser_get_string(parser, 1, 0);
            id = YunVaImInterface.parser_get_uint32(parser, 2, 0);
            chatMsg = new P2PChatMsg(YunVaImInterface.parser_get_object(parser, 3, 0));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CLOUDMSG_MSGLIMIT_NOTIFY, this));
        }
    }
}
