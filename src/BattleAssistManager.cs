// The camp-battle assist loop (collect crystals, plant flags)
// and which step runs next; the zone and quest code reset or advance it.
using System;

public class BattleAssistManager
{
    public enum State
    {
        None,
        Crystal,
        Flag,
    }

    static BattleAssistManager mInst;
    public static BattleAssistManager inst
    {
        get { return mInst ?? (mInst = new BattleAssistManager()); }
    }

    public State CurState = State.None;
    public State NormalState = State.None;
    public bool AutoNPCInPVP2 = false;
    Action mStep;

    public void Start(State state, Action step)
    {
        CurState = state;
        mStep = step;
    }

    public void SetCurState(State state)
    {
        CurState = state;
        if (state == State.None) mStep = null;
    }

    public void NormalSetState(State state)
    {
        NormalState = state;
    }

    // Runs the loop's next step once the previous one (a collect or a build) has finished.
    public void DoNext()
    {
        if (CurState != State.None && mStep != null) mStep();
    }

    public void CheckShowCollect() { }

    public void UpdateAutoPathEffect() { }
}
