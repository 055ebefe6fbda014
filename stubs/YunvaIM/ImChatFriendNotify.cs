// Stand-in for the Yunva IM SDK's notify class ImChatFriendNotify: a person-to-person message came in.
namespace YunvaIM
{
    public class ImChatFriendNotify : YunvaMsgBase
    {
        public P2PChatMsg chatMsg;
        public ImChatFriendNotify(object Parser)
        {
            uint parser = (uint)Parser;
            chatMsg = new P2PChatMsg(YunVaImInterface.parser_get_object(parser, 1, 0));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_CHAT_FRIEND_NOTIFY, this));
        }
    }
}
