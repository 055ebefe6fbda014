// The object of the "Title" scene that runs the network and the game's
// sub-scenes (IFrameWork: Login, SelectCharacter, CreateCharacter, Zone), plus the timers and helpers others call on it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : Singleton<GameManager>
{
    Dictionary<string, IFrameWork> mScenes = new Dictionary<string, IFrameWork>();
    IFrameWork mCurrent;
    string mPending;
    string mLoading;

    public string NextScene;
    public LayerMask NGUILayers;
    public int updateEXPPeriod = 60;
    public int partySeconds = 1800;
    public Dictionary<int, DateTime> familyPartyDic = new Dictionary<int, DateTime>();
    float mAutoHuntIdle;

    protected override void InitAwake()
    {
        DontDestroyOnLoad(gameObject);
        SOUND.Init();
        foreach (IFrameWork fw in new IFrameWork[] { new FrameWork_Login(), new FrameWork_SelectCharacter(), new FrameWork_CreateCharacter(), new FrameWork_Zone() })
            mScenes.Add(fw.ID, fw);
    }

    void Start()
    {
        NET.Init();
        UI.LoadItemIconAtlas();
        ChangeScene("Login");
    }

    void Update()
    {
        float dt = Time.deltaTime;
        NET.Process(dt);
        EFF.Process(dt);
        SOUND.Process(dt);
        if (mPending != null && mLoading == null)
        {
            mLoading = mPending;
            mPending = null;
            NextScene = mLoading;
            if (mCurrent != null) mCurrent.OnEndScene();
            EFF.TerminateScene();
            SOUND.TerminateScene();
            mCurrent = null;
            Application.LoadLevel(mLoading);
        }
        if (mCurrent != null) mCurrent.OnProcess(dt);
        mAutoHuntIdle += dt;
    }

    // Each sub-scene is a level of the same name; its framework begins once the level is loaded.
    void OnLevelWasLoaded(int level)
    {
        if (mLoading == null) return;
        mCurrent = (IFrameWork)Activator.CreateInstance(mScenes[mLoading].GetType()); // a new one each load: its prime update runs once
        mLoading = null;
        UI.InitScene();
        EFF.InitScene();
        SOUND.InitScene();
        mCurrent.OnBeginScene();
    }

    void OnApplicationQuit()
    {
        CFG_SAVE.SaveConfig();
        NET.Terminate();
    }

    public void ChangeScene(string id)
    {
        mPending = id;
        NextScene = id;
    }

    public string CurrentScene()
    {
        return mCurrent != null ? mCurrent.ID : "None";
    }

    public void ClearSaveInfo()
    {
        UI.ReleaseWait();
        PLAYER.DisableAutoHuntMode();
        GiftPackManager.Clear();
        VIPManager.Inst.Release();
    }

    public void StopAutoHuntTimer()
    {
        mAutoHuntIdle = 0;
    }

    public void OnLoadingFinish(int instanceId)
    {
        PLAYER.MapTransforming = false;
    }

    public IEnumerator DoWaitCurrentActor(Action callback)
    {
        while (PLAYER.CurrentActor == null) yield return null;
        callback();
    }

    public IEnumerator DoMsg(List<string[]> msgs)
    {
        foreach (string[] m in msgs)
        {
            UI.FloatingBox(m[0] + " x" + m[1], 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            yield return new WaitForSeconds(0.5f);
        }
    }

    public IEnumerator UpdateMsgDetail(List<string[]> msgs)
    {
        return DoMsg(msgs);
    }

    public IEnumerator DoTradeComplete(float delay)
    {
        yield return new WaitForSeconds(delay);
    }

    public IEnumerator GetGoddessSuccess()
    {
        yield return null;
    }

    public Coroutine OnAskPVPChallenge()
    {
        return StartCoroutine(Friends.DoBoxTimer());
    }

    public bool CanJoinFamilyParty()
    {
        DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
        DateTime start;
        return familyPartyDic.TryGetValue((int)now.DayOfWeek, out start) && now >= start && now <= start.AddSeconds(partySeconds);
    }

    public string GetFamilyPartyStartTime()
    {
        DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
        DateTime start;
        return familyPartyDic.TryGetValue((int)now.DayOfWeek, out start) ? start.ToString("HH:mm") : string.Empty;
    }

    public string GetWorldBossOpenTime()
    {
        return string.Empty;
    }

    public void CheckShowWorldBoss() { }

    public void ShowWorldBossRes()
    {
        if (PLAYER.teamBossResMsg == null) return;
        UI.SetVisiblePanel<Panel_WorldBossRes>(true, false).Init(PLAYER.teamBossResMsg);
        PLAYER.teamBossResMsg = null;
    }

    public void DungeonResPanel()
    {
        UI.SetVisiblePanel<Panel_DungeonResCard>(true, false);
    }

    // A team's call for help that has reached this player (PLAYER.isNeedTeamHelp, not in a team) is put to them
    // once: yes joins that team as a helper (the game server knows whose call it answers), no ignores the call.
    public void CheckTeamHelp()
    {
        if (!PLAYER.isNeedTeamHelp || TeamManager.InTeam) return;
        PLAYER.isNeedTeamHelp = false;
        UI.MessageBox_YesNo(TEXT.MESSAGE("TeamHelpAsk"), OnTeamHelpAnswer);
    }

    void OnTeamHelpAnswer(bool isYes)
    {
        if (isYes) TeamManager.AskJoinTeam(0, 0, true);
        else NET.GAME_REQ.Request_IgnoreTeamHelp();
    }

    // The Christmas seven days run while the server gives them days.
    public bool ChristmasActivityCheck()
    {
        return PLAYER.MaxChristmas > 0;
    }

    // The first discount page with something left: 1 no first top-up yet, 2 a Santo fund offer not used up,
    // 3 no month card, 4 a daily-spend tier not claimed; none before the welfare info.
    string DiscountPage()
    {
        List<GiftPack> packs = GiftPackManager.giftPackList;
        if (packs.Count < 10) return null;
        if (!PLAYER.FinishFirRecharge) return "1";
        if (((GiftPack3)packs[2]).Event) return "2";
        if (((GiftPack7)packs[9]).MonthCardNotBuy()) return "3";
        return ((GiftPack6)packs[6]).IsNotBuyAll() ? "4" : null;
    }

    public bool IsDiscountEnable { get { return DiscountPage() != null; } }

    public void ShowDiscountPanel()
    {
        Panel_Discount panel = UI.GetPanel<Panel_Discount>();
        panel.Init(DiscountPage());
        panel.SetVisible(true, false);
    }

    public void StartCountDown() { }

    public void TurnOffAllAutoEff() { }

    public void RemoveCampBuildQuest()
    {
        QuestManager.RemoveCampBuildQuest();
    }
}
