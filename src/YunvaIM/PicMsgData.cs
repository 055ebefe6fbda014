/*
 * Image chat message holding full and thumbnail URLs, typed as Image on construction.
 */
namespace YunvaIM
{
    public class PicMsgData : MsgBase
    {
        public string imageUrl;

        public string thumbnailUrl;

        public bool isLocalPic;
        public PicMsgData()
        {
            this.mType = MsgType.Image;
        }
    }
}
