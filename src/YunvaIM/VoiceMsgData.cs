/*
 * Voice chat message holding its URL, duration, download and playback state. GetMsgInfo creates it
 * for Voice notifies, and autoCallBack is a plain wrapper over a private field.
 */
using System;
namespace YunvaIM
{
    public class VoiceMsgData : MsgBase
    {
        public string voiceUrl;
        public uint voiceDurationTime;
		public bool isLocalAudio;
		public bool waitForStop;
		public LoadSate downloadState;

        private Action<AudioState> mCallback;
		/// <summary>
        /// 自动播放回调
        /// </summary>
        public Action<AudioState> autoCallBack
		{
			get { return mCallback; }
			set { mCallback=value; }
		}
		public bool hasPlayed;
		
        public VoiceMsgData()
        {
            this.mType = MsgType.Voice;
        }
    }
}
