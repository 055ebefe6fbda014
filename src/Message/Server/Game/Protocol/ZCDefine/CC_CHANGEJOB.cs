// The job change
// result codes under the name JobChanging compares with.
namespace Message.Server.Game.Protocol.ZCDefine
{
    public static class CC_CHANGEJOB
    {
        public const ZC.PKS_CC_CHANGEJOB.ResultType SUCCESS = ZC.PKS_CC_CHANGEJOB.ResultType.Success;
    }
}
