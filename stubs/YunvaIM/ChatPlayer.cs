// Stand-in for ChatPlayer of the YunvaIM namespace: who sent a chat message (IM id and the game's own fields).
namespace YunvaIM
{
    public class ChatPlayer
    {
        public uint YunvaId;
        public string NickName;
        public string HeadIcon;
        public string Level;
        public string GameUID;
        public string Camp;
        public string ChatType;
        public string FDegree;
        public string FDegreeForMe;
        public bool IsMySelf;

        public ChatPlayer(uint yunvaId)
        {
            YunvaId = yunvaId;
        }
    }
}
