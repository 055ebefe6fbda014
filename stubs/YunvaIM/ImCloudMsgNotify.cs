// Stand-in for the Yunva IM SDK's reply class ImCloudMsgNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImCloudMsgNotify : YunvaMsgBase
    {
        public string source;
        public uint id;
        public uint beginid;
        public uint endid;
        public uint unread;
        public ImCloudMsgNotify(object Parser)
        {
            uint parser = (uint)Parser;
            source = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 1, 0), false);
            id = YunVaImInterface.parser_get_uint32(parser, 2, 0);
            beginid = YunVaImInterface.parser_get_uint32(parser, 3, 0);
            endid = YunVaImInterface.parser_get_uint32(parser, 4, 0);
            unread = YunVaImInterface.parser_get_uint32(parser, 5, 0);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CLOUDMSG_MESSAGE_NOTIFY, this));
        }
    }
}
