/*
 * Voice message that also carries recognized text, typed VoiceRecognize.
 */
namespace YunvaIM
{
    public class VRMsgData : VoiceMsgData
    {
        public string recognizeText;
        public VRMsgData()
        {
            this.mType = MsgType.VoiceRecognize;
        }
    }
}
