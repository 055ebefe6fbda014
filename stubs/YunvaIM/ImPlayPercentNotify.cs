// Stand-in for the Yunva IM SDK's reply class ImPlayPercentNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImPlayPercentNotify : YunvaMsgBase
    {
        public int percent;
        public string ext;
        public ImPlayPercentNotify(object Parser)
        {
            uint parser = (uint)Parser;
            percent = YunVaImInterface.parser_get_integer(parser, 1, 0);
            ext = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 2, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECORD_PLAY_PERCENT_NOTIFY, this));
        }
    }
}
