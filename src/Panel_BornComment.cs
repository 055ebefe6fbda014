/*
 * Plays a timed text intro. It reveals the current language's message from TextEmotion row 9999
 * one character every DisplaySpeed seconds, with a sound for each character. After StartFadeOffset
 * seconds it starts the bar music and fades the label and the panel, then destroys itself. The
 * data is read in OnAwake, and OnOpen silences other sound and records the start time.
 */
using UnityEngine;

public class Panel_BornComment : IPanel
{
    public const int TextEmotionID = 9999;
    UILabel mLabel;

    public float DisplaySpeed = 0.06f;

    public float StartFadeOffset = 5.0f;

    public float WordFadeOutTime = 2.0f;

    public float FadeOutTime = 3.0f;

    string mTextSoundPath;
    string mWordSoundPath;

    DataProperty.Data mTextEmotionData;
    string mTotalMsg;

    /// <summary>
    /// Starts at 0, so the first character appears on the first update.
    /// </summary>
    float mOldTime;
    int mDisplayedCnt;
    string mDisplayMsg;

    float mStartTime;
    float mFadeStartTime;

    bool mBeginFade;
    float mFadeElapsedTime;

    protected override void OnAwake()
    {
        UI.AddPanel(this);

        mTextEmotionData = DataProperty.DataListManager.inst.GetData("TextEmotion", TextEmotionID);
        mTextSoundPath = mTextEmotionData.GetString("text_sound");
        mWordSoundPath = mTextEmotionData.GetString("word_sound");
        mTotalMsg = mTextEmotionData.GetString("msg_" + CFG.Language);
        mLabel = transform.FindChild("Label").GetComponent<UILabel>();
    }

    protected override void OnOpen()
    {
        SOUND.PauseAllSound();
        SOUND.StopBGM(true);
        PlayTextSound();
        mStartTime = Time.time;
    }

    protected override void OnUpdate()
    {
        if (Time.time - mOldTime > DisplaySpeed)
        {
            DisplayWords();
            mOldTime = Time.time;
        }

        if (!mBeginFade && Time.time - mStartTime >= StartFadeOffset)
        {
            mBeginFade = true;
            mFadeStartTime = Time.time;
            PlayBarMusic();
        }

        if (mBeginFade)
        {
            FadeOut();
        }
    }

    void FadeOut()
    {
        mFadeElapsedTime = Time.time - mFadeStartTime;

        // With the defaults, the label reaches zero alpha after 2 s and the whole panel after 3 s.
        mLabel.alpha = 1.0f - mFadeElapsedTime / WordFadeOutTime;
        GetUIPanel().alpha = 1.0f - mFadeElapsedTime / FadeOutTime;
        // Once fully faded, the panel unregisters and destroys its GameObject, so no further
        // updates run.
        if (mFadeElapsedTime >= FadeOutTime)
        {
            UI.RemovePanel(this);
            DestroyImmediate(this.gameObject);
        }
    }

    void PlayBarMusic() 
    {
        SOUND.PlayBGM("JiuBa", 0f);
    }

    void DisplayWords() 
    {
        if (mDisplayedCnt >= mTotalMsg.Length)
        {
            return ;
        }

        // One character per call, except for the two-character backslash-n sequence below.
        string strParse = mTotalMsg.Substring(mDisplayedCnt, 1);
        string strParse2 = string.Empty;

        if (mDisplayedCnt + 2 <= mTotalMsg.Length)
        {
            strParse2 = mTotalMsg.Substring(mDisplayedCnt, 2);
        }

        // A backslash followed by n in the data is appended as a single step, so the label never
        // receives a lone backslash.
        if (strParse2 == "\\n")
        {
            mDisplayedCnt += 2;
            mDisplayMsg += strParse2;
        }
        else
        {
            mDisplayedCnt ++;
            mDisplayMsg += strParse;
        }

        mLabel.text = mDisplayMsg;

        //播放霸王音效
        PlayWordSound();
    }

    void PlayWordSound()
    {
        //播放霸王文字声音
        if (mWordSoundPath != string.Empty)
        {
            SOUND.PlaySound(mWordSoundPath);
        }
    }

    protected void PlayTextSound()
    {
        //播放霸王文字声音
        if (mTextSoundPath != string.Empty)
        {
            SOUND.PlaySound(mTextSoundPath);
        }
    }
}
