/*
 * Base for NPC dialogue panels: SetNPCScene hides HUD panels and the sibling "Title" object, aims
 * the camera at mNPC in zoom mode, and moves the map root, the NPC and the player, with their
 * direct children, onto layer NPCLAYER while saving each previous layer. RecoverNPCScene undoes
 * these steps from the saved values, so the two calls must come as a pair with mNPC unchanged in
 * between. GetTextEmotion loads a "TextEmotion" row that gives the message, sounds, emotion IDs,
 * delays and NPC side to the other helpers.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class Panel_Interaction_NPC_Base : IPanel
{
    protected ZooGameCamera.CameraMode mStoreM3Mode;

    protected Actor mNPC;

    protected string mTotalMsg;

    protected int mEmotionID;
    protected float mEmo_Delay;
    protected int m_pcEmotionID;
    protected float m_pcEmo_Delay;
    protected string mTextSoundPath;
    protected string mWordSoundPath;

    protected DataProperty.Data mData;

    protected List<int> mMapLayer = new List<int>();
    protected List<int> mNPCLayer = new List<int>();
    protected List<int> mPlayerLayer = new List<int>();
    public int NPCLAYER = 11;

    protected bool mLeftMode = true;

    void StoreCameraInfo()
    {
        // The current camera mode is saved before switching to zoom on the NPC so
        // RecoverCameraInfo can restore it on the player.
        mStoreM3Mode = Singleton<ZooGameCamera>.inst.cameraMode;
        Singleton<ZooGameCamera>.inst.Init(mNPC.transform, ZooGameCamera.CameraMode.Zoom);
    }

    void RecoverCameraInfo()
    {
        Singleton<ZooGameCamera>.inst.Init(PLAYER.CurrentActor.transform, mStoreM3Mode);
    }

    void SetPanelVisible(bool visible)
    {
        UI.SetVisiblePanel<Panel_PlayerInfoSimple>(visible ,false);
        UI.SetVisiblePanel<Panel_MiniMap>(visible ,false);
        UI.SetVisiblePanel<Panel_Attack>(visible ,false);
        UI.SetVisiblePanel<Panel_Chat>(visible ,false);

        transform.parent.FindChild("Title").gameObject.SetActive( visible );
    }

    void StoreLayout()
    {
        mMapLayer.Clear();
        mNPCLayer.Clear();
        mPlayerLayer.Clear();

        InitSubLayout(Singleton<SetTopCamera>.inst.transform, mMapLayer, NPCLAYER);
        InitSubLayout(mNPC.transform, mNPCLayer, NPCLAYER);
        InitSubLayout(PLAYER.CurrentActor.transform, mPlayerLayer, NPCLAYER);
    }

    void RecoverLayout()
    {
        SetSubLayout(Singleton<SetTopCamera>.inst.transform, mMapLayer);
        SetSubLayout(mNPC.transform, mNPCLayer);
        SetSubLayout(PLAYER.CurrentActor.transform, mPlayerLayer);
    }

    /// <summary>
    /// Only the parent and its direct children change, and deeper descendants keep their layers;
    /// layers are stored parent first, then children in enumeration order.
    /// </summary>
    void InitSubLayout(Transform parent, List<int> layout, int layer)
    {
        layout.Add(parent.gameObject.layer);
        parent.gameObject.layer = layer;

        foreach (Transform child in parent)
        {
            layout.Add(child.gameObject.layer);
            child.gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Reads the list back in the order InitSubLayout wrote it, so adding, removing or reordering
    /// children in between puts layers on the wrong objects or runs past the end of the list.
    /// </summary>
    void SetSubLayout(Transform parent, List<int> layout)
    {
        int count = 0;
        parent.gameObject.layer = layout[count++];

        foreach (Transform child in parent)
        {
            child.gameObject.layer = layout[count++];
        }
    }

    protected void SetNPCScene()
    {
        SetPanelVisible(false);
        StoreCameraInfo();
        StoreLayout();
    }

    protected void RecoverNPCScene()
    {
        SetPanelVisible(true);
        RecoverCameraInfo();
        RecoverLayout();
    }

    protected void SetNPCEmotion()
    {
        // IDs 0 and -7 are skipped; any other ID plays on the NPC after mEmo_Delay seconds.
        if (mEmotionID == 0 || mEmotionID == -7)
            return;

        StartCoroutine(PlayEmoticon(mEmo_Delay));
    }
    IEnumerator PlayEmoticon(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        mNPC.PlayEmoticon(mEmotionID);
    }

    protected void SetPCEmotion()
    {
        if (m_pcEmotionID == 0 || m_pcEmotionID == -7)
            return;

        StartCoroutine(PlayPcEmoticon(m_pcEmo_Delay));
    }
    IEnumerator PlayPcEmoticon(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        PLAYER.CurrentActor.PlayEmoticon(m_pcEmotionID);
    }

    protected void PlayWordSound()
    {
        if (mWordSoundPath != string.Empty)
            SOUND.PlaySound(mWordSoundPath, false);
    }

    protected void PlayTextSound()
    {
        if (null != mNPC)
        {
            // If SOUND returns a voice source for this NPC's name, no text sound is played.
            AudioSource source = SOUND.GetVoiceOnSameActor(mNPC.npcData.Name);
            if (null != source) return;
        }

        if (mTextSoundPath != string.Empty)
            SOUND.PlaySound(mTextSoundPath, false);
    }

    protected void GetTextEmotion(int id)
    {
        DataProperty.DataList list = DataProperty.DataListManager.inst.GetDataList("TextEmotion");
        mData = list.Get(id);
        mEmotionID = mData.GetInt("emotion");
        mEmo_Delay = mData.GetFloat("emotion_delay");
        m_pcEmotionID = mData.GetInt("my_emotion");
        m_pcEmo_Delay = mData.GetFloat("my_emotion_delay");
        // The message column is chosen by language, as "msg_" plus CFG.Language.
        mTotalMsg = mData.GetString("msg_" + CFG.Language);
        mTextSoundPath = mData.GetString("text_sound");
        mWordSoundPath = mData.GetString("word_sound");

        // An npc_pos of 1 selects left mode, and any other value clears it.
        mLeftMode = mData.GetInt("npc_pos") == 1 ? true : false;
    }

    public virtual void OnCloseBtnClick()
    {
        SetVisible(false);

        // Outside town the attack panel is shown again when the dialogue closes.
        if (!Singleton<MapManager>.inst.IsTown())
            UI.SetVisiblePanel<Panel_Attack>(true, false);
    }
}
