// The IM SDK's network state under the name PersonMsgView compares with.
public static class NetState
{
    public const YunvaIM.YvNet 无网络 = YunvaIM.YvNet.YvNetDisconnect;
}
