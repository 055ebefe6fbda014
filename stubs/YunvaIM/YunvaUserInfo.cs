// Stand-in for the Yunva IM SDK's YunvaUserInfo: the signed-in IM user.
namespace YunvaIM
{
    public class YunvaUserInfo
    {
        public uint UserId;
        public string NickName;
        public string IconUrl;
        public string ThirdUserId;
        public string ThirdUserName;
    }
}
