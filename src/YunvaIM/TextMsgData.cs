/*
 * Plain text chat message whose constructor sets its type to Text.
 */
namespace YunvaIM
{
    public class TextMsgData : MsgBase
    {
        public string text;
        public TextMsgData()
        {
            this.mType = MsgType.Text;
        }
    }
}
