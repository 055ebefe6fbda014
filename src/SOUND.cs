/*
 * Plays background music and sound effects by adding AudioSource components to a scene object
 * named SOUND, loading clips through ResManager.ResLoad. When the track changes, the current BGM
 * source moves to m_bgmOld and a fresh source replaces it. Process, called with the frame time,
 * fades the old source out over m_crossFadeDuration and then destroys it. Effects are tracked in
 * m_soundList, where Process destroys finished ones, or all of them when sound is off. Playback
 * relies on Init having found the host object.
 */
using DataProperty;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class SOUND
{
    #region Fields

	/// <summary>
	/// Last value passed to CheckBGMOn, so repeated calls with the same value do nothing.
	/// </summary>
	static bool m_isEnableBGM = true;
    /// <summary>
    /// BGM level from 0 to 1 before scaling; m_volumeOffset scales every BGM volume, so full level
    /// plays at 0.3.
    /// </summary>
    static float m_volume = 0.3f;
    static float m_volumeOffset = 0.3f;
    static float m_elapsedCrossFadeTime = 0;
    static float m_crossFadeDuration = 1.0f;
    static AudioSource m_bgmSource;
    /// <summary>
    /// Source being faded out; non-null means a crossfade is running.
    /// </summary>
    static AudioSource m_bgmOld = null;
    static GameObject m_soundObject = null;
    static List<AudioSource> m_soundList = new List<AudioSource> ();

    /// <summary>
    /// Last key passed to PlayBGM, replayed when BGM is switched back on.
    /// </summary>
    static string m_current_bgm_keyName=string.Empty;
    public static List<AudioSource> SoundList { get { return m_soundList; } }
    #endregion

    #region Methods
    /// <summary>
    /// Returns false when a tracked effect already uses the clip for this path; loading the clip
    /// also caches it in ResManager.
    /// </summary>
    public static bool CheckSoundName(string soundPath)
    {
        AudioClip soundClip = Singleton<ResManager>.inst.ResLoad(soundPath, typeof(AudioClip)) as AudioClip;
        foreach (AudioSource s in m_soundList)
        {
            if (s.clip == soundClip)
                return false;
        }
        return true;
    }
    public static void Init()
    {
        m_soundObject = GameObject.Find("SOUND");

    }
    public static void InitScene()
    {

    }
    public static void TerminateScene()
    {
    }

    static float npcTime;
    static float npcLen;
    /// <summary>
    /// The index advances only when an entry is kept, because RemoveAt shifts the next entry into
    /// slot i.
    /// </summary>
    public static void Process(float deltaTime)
    {
        //local crossfade volume
        CheckCrossFade(deltaTime);

        //Sound Remover
        for (int i = 0; i < m_soundList.Count; )
        {
            if (m_soundList[i] == null)
            {
                m_soundList.RemoveAt(i);
            }
            else if (m_soundList[i].isPlaying == false || (m_soundList[i] != m_bgmSource && !CFG.isEnableSound))
            {
                GameObject.Destroy(m_soundList[i]);
                m_soundList.RemoveAt(i);
            }
            else
            {
                i++;
            }
            if (m_GuideSound != null)
            {
                if (m_GuideSound.isPlaying == false)
                    GameObject.Destroy(m_GuideSound);
            }
        }
    }
    /// <summary>
    /// Sets the global listener volume, so this mutes BGM as well as effects.
    /// </summary>
    public static void CheckSoundOn(bool isEnableSound)
    {
        AudioListener.volume = isEnableSound ? 1 : 0;
    }
    /// <summary>
    /// Switching on replays the remembered key from volume 0. Switching off destroys the BGM
    /// source, which PlayBGM recreates later.
    /// </summary>
    public static void CheckBGMOn(bool isEnableBGM)
    {
        if (m_isEnableBGM != isEnableBGM)
        {
            m_isEnableBGM = isEnableBGM;
            if (m_isEnableBGM)
            {
                PlayBGM(m_current_bgm_keyName, 0);
            }
            else
            {
                if (m_bgmSource != null)
                    GameObject.Destroy(m_bgmSource);
            }
        }
    }
    /// <summary>
    /// t is elapsed/duration, clamped to 0..1. With a 1 s duration and 0.25 s elapsed, the old
    /// source plays at 0.75*0.3 = 0.225 and m_volume becomes max(m_volume, 0.25), giving 0.075.
    /// Since m_volume never drops here, a track started at 0 ends at 0.3.
    /// </summary>
    static void CheckCrossFade(float deltaTime)
    {
        if (m_bgmOld != null)
        {
            //Fade In Out
            m_elapsedCrossFadeTime += deltaTime;
            float t = Mathf.Clamp01(m_elapsedCrossFadeTime / m_crossFadeDuration);
            if (m_bgmOld != null)
            {
                m_bgmOld.volume = (1 - t) * m_volumeOffset;
            }
            if (m_bgmSource != null)
            {
                m_volume = Mathf.Max(m_volume, t);
                m_bgmSource.volume = m_volume * m_volumeOffset;
            }

            if (m_elapsedCrossFadeTime >= m_crossFadeDuration)
            {
                m_elapsedCrossFadeTime = 0;
                GameObject.Destroy(m_bgmOld);
                m_bgmOld = null;
            }
        }
    }
    /// <summary>
    /// Has no effect without a BGM source; during a crossfade the Max above can raise the level
    /// again.
    /// </summary>
    public static void SetCurrentBGMVolume(float volumeRatio)
    {
        if (m_bgmSource != null)
        {
            m_volume = volumeRatio;
            m_bgmSource.volume = m_volume * m_volumeOffset;

        }
    }
    public static IEnumerator PlayBGMDelay(string soundPath, float delaytime = 0)
    {
        yield return new WaitForSeconds(delaytime);
        PlayBGM(soundPath, 0);
    }
    /// <summary>
    /// Looks up the BGM row and loads Sound/BGM/&lt;FileName&gt;; if that clip is already on the
    /// source, nothing restarts. The key is stored even when BGM is off, so CheckBGMOn(true) can
    /// start it later.
    /// </summary>
    public static void PlayBGM(string keyName, float start_volume = 0)
    {
        Data d = DataListManager.inst.GetData("BGM",keyName);
        if (d!=null)
        {
            if (CFG.isEnableBGM)
            {
                
                AudioClip soundClip = Singleton<ResManager>.inst.ResLoad("Sound/BGM/" + d.GetString("FileName"), typeof(AudioClip)) as AudioClip;
                if (m_bgmSource == null)
                {
                    m_bgmSource = m_soundObject.AddComponent<AudioSource>();
                }
                if (m_bgmSource.clip != soundClip)
                {
                    // With fading, StopBGM swaps in a new empty source, so the clip below goes
                    // onto it while the old one fades out.
                    StopBGM();
                    if (soundClip != null)
                    {
                        m_bgmSource.clip = soundClip;
                        m_bgmSource.loop = true;
                        m_bgmSource.volume = start_volume;
                        m_bgmSource.Play();

                        m_volume = start_volume;
                    }
                }
            }
            m_current_bgm_keyName = keyName;
            
        }
    }
    public static void PauseBGM()
    {
        if (m_bgmSource != null)
        {
            m_bgmSource.Pause();
        }

        PauseAllSound();
    }
    public static void ResumeBGM()
    {
        if (m_bgmSource != null)
        {
            m_bgmSource.Play();
        }

        ResumeAllSound();
    }
    /// <summary>
    /// Fading destroys any source still fading, hands the current one to m_bgmOld and creates an
    /// empty source; the old one keeps playing until CheckCrossFade silences it.
    /// </summary>
    public static void StopBGM(bool isFadeOut = true)
    {
        if (m_bgmSource != null)
        {
            if (isFadeOut)
            {
                if (m_bgmOld != null)
                {
                    GameObject.Destroy(m_bgmOld);
                }
                m_bgmOld = m_bgmSource;
                m_bgmSource = m_soundObject.AddComponent<AudioSource>();
            }
            else
            {
                m_bgmSource.Stop();
            }
        }
    }
    public static void PauseAllSound()
    {

        for (int i = 0; i < m_soundList.Count; i++)
        {
            m_soundList[i].Pause();

        }
    }
    public static void ResumeAllSound()
    {

        for (int i = 0; i < m_soundList.Count; i++)
        {
            m_soundList[i].Play();
        }
    }
    static AudioSource m_RemoveClip;
    static AudioSource m_GuideSound;
    /// <summary>
    /// One guide voice at a time: m_RemoveClip keeps the previous guide source for StopGuide.
    /// Asking for the current clip again does not restart it.
    /// </summary>
    public static void PlayGuideSound(string soundPath)
    {
        if (CFG.isEnableSound == false)
            return;
        m_RemoveClip = m_GuideSound;
        if (m_GuideSound == null)
            m_GuideSound = m_soundObject.AddComponent<AudioSource>();
        AudioClip soundClip = Singleton<ResManager>.inst.ResLoad(soundPath, typeof(AudioClip)) as AudioClip;

        if (soundClip != null)
        {
            if (m_GuideSound.clip != soundClip)
            {
                StopGuide();
                m_GuideSound.clip = soundClip;
                m_GuideSound.loop = false;
                m_GuideSound.volume = 1;
                m_GuideSound.Play();
            }
        }
    }
    public static void StopGuide()
    {
        if (m_RemoveClip != null)
        {
            GameObject.Destroy(m_RemoveClip);
            m_GuideSound = m_soundObject.AddComponent<AudioSource>();
        }
    }
    public static AudioSource PlaySound(string soundPath, bool loop = false, GameObject parentObject = null, float start_volume = 1.0f)
    {
        if (CFG.isEnableSound == false)
            return null;

        AudioClip soundClip = Singleton<ResManager>.inst.ResLoad(soundPath, typeof(AudioClip)) as AudioClip;
        return PlaySound(soundClip, loop, parentObject, start_volume);
    }
    /// <summary>
    /// Returns the clip length in seconds, so a caller can wait for it to end.
    /// </summary>
    public static float PlayAudioClip(string soundPath)
    {
        if (CFG.isEnableSound == false)
            return 0;

        AudioClip soundClip = Singleton<ResManager>.inst.ResLoad(soundPath, typeof(AudioClip)) as AudioClip;
        // The volume is scaled by 0.7 in PlaySound: 100/7 * 0.7 = 10. Returns 0 if the clip is
        // missing, since s is null then.
        AudioSource s = PlaySound(soundClip, false, null, 100.0f / 7.0f);
        if (s == null)
            return 0;
        s.minDistance = 10;
        return soundClip.length;
    }
    /// <summary>
    /// The sound setting is checked before the delay and again inside PlaySound after it.
    /// </summary>
    public static IEnumerator PlaySoundDelay(string soundPath, float delaytime = 0, bool loop = false,
                                             GameObject parentObject = null, float start_volume = 1.0f)
    {
        if (!CFG.isEnableSound)
            yield break;
        yield return new WaitForSeconds(delaytime);
        PlaySound(soundPath, loop, parentObject, start_volume);
    }
    /// <summary>
    /// Each play cuts every tracked source with the same clip to a tenth. Playing one clip three
    /// times at volume 1 leaves the sources at 0.007, 0.07 and 0.7.
    /// </summary>
    public static AudioSource PlaySound(AudioClip soundClip, bool loop = false, GameObject parentObject = null, float start_volume = 1.0f)
    {
        if (CFG.isEnableSound == false)
            return null;
        AudioSource createSound = null;
        if (soundClip != null)
        {
            foreach (AudioSource source in m_soundList) {
                if (source.clip == soundClip)
                {
                    source.volume = source.volume*0.1f;
                }
            }

            if (parentObject == null)
            {
                parentObject = m_soundObject;
            }
            // Without a parent and without the SOUND object, nothing is created and null is
            // returned.
            if (parentObject == null)
            {
                return null;
            }

            createSound = parentObject.AddComponent<AudioSource>();

            createSound.clip = soundClip;
            createSound.loop = loop;
            createSound.volume = start_volume * 0.7f;
            createSound.Play();

            m_soundList.Add(createSound);
        }
        return createSound;
    }

    /// <summary>
    /// A new voice starts only after the previous one's length has passed since it began, or when
    /// npcLen is 0, as on the first call or after a missing clip. The pick is random among the
    /// '|'-separated names in the sound field.
    /// </summary>
    public static void PlayNPCRandom(string npcName)
    {
        if (Time.time - npcTime > npcLen || npcLen == 0)
        {
            npcTime = Time.time;
            Data data = DataListManager.inst.GetData("ZoneNPC", npcName);
            string names = data.GetString("sound");
            if (!string.IsNullOrEmpty(names))
            {
                string[] ns = names.Split('|');
                if (ns != null && ns.Length > 0)
                {
                    System.Random random = new System.Random(GetRandomSeed());
                    int i = random.Next(0, ns.Length);
                    string sound = ns[i];
                    npcLen = PlayAudioClip("Sound/voice_npc/" + sound);
                }
            }
        }
    }

    /// <summary>
    /// Seeds from a cryptographic generator, so Random instances created within the same tick do
    /// not share a time-based seed.
    /// </summary>
    static int GetRandomSeed()
    {
        byte[] bytes = new byte[4];
        System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
        rng.GetBytes(bytes);
        return System.BitConverter.ToInt32(bytes, 0);
    }

    /// <summary>
    /// Returns the last tracked source whose clip name contains name, or null.
    /// </summary>
    public static AudioSource GetVoiceOnSameActor(string name)
    {
        AudioSource audio = null;
        foreach (AudioSource a in SoundList)
        {
            if (a.clip.name.Contains(name))
                audio = a;
        }
        return audio;
    }
}
#endregion
