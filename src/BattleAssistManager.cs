// Stands in for the missing BattleAssistManager: remembers which camp-battle assist loop runs and its next step.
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
    Action mStep;

    public void Start(State state, Action step)
    {
        CurState = state;
        mStep = step;
    }
}
