// The project's IActivityQuest interface (missing from the tree): one entry of the activity journal.
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using static NET;

/// <summary>
/// Callers can only read properties, since each has a getter alone. State changes go through
/// GetRes, GetResResult, Invalidate and InitState.
/// </summary>
public interface IActivityQuest
{
    int Id { get; }
    string Name { get; }
    int Value { get; }
    int Count { get; }
    int CountMax { get; }
    int ActiveType { get; }
    bool IsTimeUp { get; }
    string ResCnt { get; }
    List<DateTime[]> TimeList { get; }
    int RestDay { get; }
    int WeekRestDay { get; }
    int FirOrder { get; }
    int Order { get; }
    int PanelID { get; }
    ActivityState MyState { get; }
    int OpenLevel { get; }
    int OpenTaskId { get; }
    bool CanGetPhysical { get; }
    /// <summary>
    /// The optional callback is typed to the same reply, PKS_ZC_GET_ACTIVITY_REWARD, that
    /// GetResResult takes.
    /// </summary>
    void GetRes(Callback_Request<PKS_ZC_GET_ACTIVITY_REWARD> callback = null);
    void GetResResult(PKS_ZC_GET_ACTIVITY_REWARD msg);
    void Invalidate(PKS_ZC_QUEST msg);
    void InitState();
    DateTime[] GetCurTimeAry();
    DateTime[] GetNextTimeAry();
    int GetCurTimeAryIdx();
}
