// Stand-in for the Yunva IM SDK's reply class ImRecordVolumeNotify: reads its fields from the parser and queues itself.
namespace YunvaIM
{
    public class ImRecordVolumeNotify : YunvaMsgBase
    {
        public string ext;
        public int volume;
        public ImRecordVolumeNotify(object Parser)
        {
            uint parser = (uint)Parser;
            ext = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(parser, 1, 0), false);
            volume = YunVaImInterface.parser_get_integer(parser, 2, 0);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECORD_VOLUME_NOTIFY, this));
        }
    }
}
