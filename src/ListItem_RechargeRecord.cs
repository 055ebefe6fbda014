/*
 * Shows one recharge record as a list row and lets the row ask its owner to remove that record.
 * Awake looks up the child labels and sprites by name and wires the "Btn" sprite's click.
 * InitWidget then fills the labels and stores the record and callback that a later click passes
 * back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ListItem_RechargeRecord : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private RechargeRecord mRecord;
    private Action<RechargeRecord> mRemoveEvent;


    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        // Requires a child sprite named "Btn"; a missing entry makes the dictionary lookup throw
        // during Awake.
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnRemoveClick;
    }

    public void InitWidget(RechargeRecord record, Action<RechargeRecord> remove = null)
    {
        mRecord = record;
        // A state other than the three checked here leaves the Status label with whatever text it
        // had before.
        if (mRecord.StateInfo == RechargeRecord.State.PROCESSING)
        {
            mLabels["Status"].text = string.Format(TEXT.LABEL("RecordStatus"), TEXT.LABEL("RecordProcess"));
        }
        else if (mRecord.StateInfo == RechargeRecord.State.SUCCESS)
        {
            mLabels["Status"].text = string.Format(TEXT.LABEL("RecordStatus"), TEXT.LABEL("RecordSuccess"));
        }
        else if (mRecord.StateInfo == RechargeRecord.State.FAILED)
        {
            mLabels["Status"].text = string.Format(TEXT.LABEL("RecordStatus"), TEXT.LABEL("RecordFailed"));
        }
        mLabels["Cost"].text = string.Format(TEXT.LABEL("RechargeValue"), mRecord.Cost);
        mLabels["Id"].text = string.Format(TEXT.LABEL("RechargeID"), mRecord.ID);
        // Time is shown with a fixed 24-hour pattern, e.g. 2:05:09 PM on 3 July 2021 gives
        // "2021-07-03 14:05:09".
        mLabels["Time"].text = string.Format(TEXT.LABEL("RechargeTime"), mRecord.Time.ToString("yyyy-MM-dd HH:mm:ss"));
        mRemoveEvent = remove;
    }

    #region Events

    void OnRemoveClick(GameObject obj)
    {
        // With no callback passed to InitWidget, clicks do nothing.
        if (mRemoveEvent != null)
        {
            mRemoveEvent(mRecord);
        }
    }

    #endregion
}
