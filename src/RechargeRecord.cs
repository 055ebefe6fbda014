/*
 * Holds one recharge transaction: its id, time, cost and state; two state names alias SUCCESS and
 * FAILED.
 */
using System;

public class RechargeRecord
{
    public enum State
    {
        SUCCESS = 0,  //交易成功
        FAILED = 1,   //交易失败
        PROCESSING = 2,//交易处理中
        RECHARGE_FAIL = FAILED,
        RECHARGE_SUCCESS = SUCCESS,
    }
    public RechargeRecord.State StateInfo;
    public string ID;
    public DateTime Time;
    public int Cost;
}
