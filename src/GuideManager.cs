// Runs the tutorial guides of the Guide table. A guide starts
// when its trigger holds and leads step by step: a step hooks its target class's static GuideDoneList
// (Done: next step) and GuideBackList (Back(n): n steps back) and shows on Panel_Guide. Progress goes
// to the server with Request_SaveGuideStatus; PLAYER.GuideId keeps it (guide id * 10 + state digit).
using System;
using System.Reflection;
using DataProperty;
using UnityEngine;

public class GuideManager : MonoBehaviour
{
    public bool Begin;
    public bool RaidsOver;
    public GuideInfo CurGuideInfo;

    int mStep;
    float mCheckTime;
    bool mSceneBegun;
    bool mShown;

    void Update()
    {
        if (!Begin)
        {
            // A new scene: actors wait for this; the guide is looked at again once the player is in the zone.
            Begin = true;
            mSceneBegun = true;
            mShown = false;
            RaidsOver |= PLAYER.GuideId % 10 >= 2;
        }
        if ((mCheckTime -= Time.deltaTime) > 0)
            return;
        mCheckTime = 1f;
        if (Singleton<GameManager>.inst.CurrentScene() != "Zone")
        {
            // Out of the world (sign-in, character choice): the guide is dropped, the server keeps its progress.
            if (CurGuideInfo != null) Unhook();
            CurGuideInfo = null;
            return;
        }
        if (PLAYER.CurrentActor == null)
            return;
        if (CurGuideInfo == null)
        {
            CheckGuideTrigger(mSceneBegun);
            mSceneBegun = false;
        }
        else if (!mShown)
            ShowStep();
    }

    /// Starts the first guide not yet done whose trigger holds; guides that start on an open function
    /// (StartType 0) only when a function has just been unlocked or a scene begins.
    public void CheckGuideTrigger(bool unlock)
    {
        DataList list = DataListManager.inst.GetDataList("Guide");
        if (CurGuideInfo != null || list == null || PLAYER.CurrentActor == null || Singleton<GameManager>.inst.CurrentScene() != "Zone")
            return;
        int last = PLAYER.GuideId / 10;
        bool lastOver = PLAYER.GuideId % 2 == 1;
        foreach (var kv in list)
        {
            GuideInfo info = new GuideInfo(kv.Value);
            if (info.ID < last || (info.ID == last && lastOver) || info.Steps.Count == 0 || (info.Trigger.StartType == 0 && !unlock))
                continue;
            if (!info.Trigger.Check())
                continue;
            CurGuideInfo = info;
            mStep = 0;
            NET.GAME_REQ.Request_SaveGuideStatus(info.ID);
            PLAYER.GuideId = info.ID * 10 + (RaidsOver ? 2 : 0);
            ShowStep();
            return;
        }
    }

    void ShowStep()
    {
        GuideStep step = CurGuideInfo.Steps[mStep];
        Type type = Type.GetType(step.Target);
        GuideCallBackWrapper done = Hooks(type, "GuideDoneList");
        GuideCallBackWrapper back = Hooks(type, "GuideBackList");
        if (done != null) done.Done = OnStepDone;
        if (back != null) back.Back = OnStepBack;

        Transform target = null;
        Component owner = type != null && typeof(Component).IsAssignableFrom(type) ? UnityEngine.Object.FindObjectOfType(type) as Component : null;
        if (owner != null)
            target = string.IsNullOrEmpty(step.Path) ? owner.transform : owner.transform.Find(step.Path);
        string text = TEXT.MESSAGE(step.Text);
        UI.GetPanel<Panel_Guide>().Show(text == string.Empty ? step.Text : text, target);
        mShown = true;
    }

    static GuideCallBackWrapper Hooks(Type type, string field)
    {
        FieldInfo f = type == null ? null : type.GetField(field, BindingFlags.Public | BindingFlags.Static);
        return f == null ? null : f.GetValue(null) as GuideCallBackWrapper;
    }

    void Unhook()
    {
        Type type = Type.GetType(CurGuideInfo.Steps[mStep].Target);
        GuideCallBackWrapper done = Hooks(type, "GuideDoneList");
        GuideCallBackWrapper back = Hooks(type, "GuideBackList");
        if (done != null) done.Done = null;
        if (back != null) back.Back = null;
    }

    void OnStepDone()
    {
        Unhook();
        if (++mStep < CurGuideInfo.Steps.Count)
        {
            ShowStep();
            return;
        }
        NET.GAME_REQ.Request_SaveGuideStatus(CurGuideInfo.ID, true);
        PLAYER.GuideId = CurGuideInfo.ID * 10 + (RaidsOver ? 3 : 1);
        CurGuideInfo = null;
        UI.GetPanel<Panel_Guide>().Close();
    }

    void OnStepBack(int step)
    {
        Unhook();
        mStep = Math.Max(0, mStep - step);
        ShowStep();
    }
}
