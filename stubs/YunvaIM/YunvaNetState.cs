// Stand-in for the Yunva IM SDK's network-state names (YunvaNetState), compared with YunvaGlobal.netState.
namespace YunvaIM
{
    public static class YunvaNetState
    {
        public const YvNet NETWORK_NONE = YvNet.YvNetDisconnect;
        public const YvNet NETWORK_OK = YvNet.YvNetConnect;
    }
}
