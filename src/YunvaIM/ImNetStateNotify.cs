/*
 * Reads the network state from field 1 of the native parser, logs it and enqueues itself on
 * YunVaImInterface.eventQueue as IM_NET_STATE_NOTIFY.
 */
namespace YunvaIM
{
    public class ImNetStateNotify : YunvaMsgBase
    {
        public YvNet netState;
        public ImNetStateNotify(object Parser)
        {
            uint parser = (uint)Parser;
            netState = (YvNet)YunVaImInterface.parser_get_integer(parser, 1, 0);//网络状态
            YunvaLogPrint.YvDebugLog("ImNetStateNotify", string.Format("netState:{0}", netState));
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_NET_STATE_NOTIFY, this));
        }
    }
}
