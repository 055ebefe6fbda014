/*
 * Shows a combat power change popup. OnInit shows the up or down badge with the signed difference
 * and precomputes a per-tick step and a final remainder. Update then calls UpdateMiddle once per
 * DeltaTime seconds to move the middle label from mFrom toward mTo. QuickFadeOut starts the
 * attached TweenAlpha and destroys the object after QuickDestoryTime. OnInit must run before the
 * counting is meaningful, because the targets start at zero.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 战斗力计算界面
/// </summary>
public class Widget_CalPower : MonoBehaviour
{
    private Transform mUp;
    private Transform mDown;
    private UILabel mUpLabel;
    private UILabel mDownLabel;
    private UILabel mMiddlLabel;

    /// <summary>
    /// 战斗界面消失时间
    /// </summary>
    public float TotalTime = 2.0f;
    /// <summary>
    /// 计算时间片段
    /// </summary>
    public float DeltaTime = 0.1f;
    /// <summary>
    /// Y轴的偏移
    /// </summary>
    public float OffsetY = -120.0f;
    /// <summary>
    /// 提前消失时间
    /// </summary>
    public float QuickDestoryTime = 0.1f;

    /// <summary>
    /// 是否是减少
    /// </summary>
    private bool mIsDown;
    /// <summary>
    /// 平均一次的变化值
    /// </summary>
    private int mDeltaValue;
    /// <summary>
    /// 最后补偿
    /// </summary>
    private int mLastValue;
    /// <summary>
    /// 起始数值
    /// </summary>
    private int mFrom;
    /// <summary>
    /// 结束数值
    /// </summary>
    private int mTo;

    /// <summary>
    /// 当前正在变化的数值
    /// </summary>
    private int mCurVal;
    /// <summary>
    /// 当前变化的总数值
    /// </summary>
    private int mChangeVal;
    /// <summary>
    /// 更新的次数
    /// </summary>
    private int mUpdateTime;
    /// <summary>
    /// 上一次更新的时间
    /// </summary>
    private float mLastUpdateTime;

    void Awake()
    {
        mUp = transform.Find("Up");
        mUpLabel = mUp.FindChild("Value").GetComponent<UILabel>();
        mDown = transform.Find("Down");
        mDownLabel = mDown.FindChild("Value").GetComponent<UILabel>();
        mMiddlLabel = transform.FindChild("Middle/Value").GetComponent<UILabel>();
    }

    public void QuickFadeOut()
    {
        TweenAlpha mTween = GetComponent<TweenAlpha>();
        if (mTween != null)
        {
            mTween.enabled = true;
            StartCoroutine(DestorySelf());
        }
    }

    IEnumerator DestorySelf()
    {
        yield return new WaitForSeconds(QuickDestoryTime);
        Destroy(gameObject);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void OnInit(int from, int to)
    {
        mFrom = from;
        mTo = to;
        int value = to - from;
        // A difference of zero takes the down branch and shows "0".
        if (value > 0)
        {
            mIsDown = false;
            mUp.gameObject.SetActive(true);
            mDown.gameObject.SetActive(false);
            mUpLabel.text = "+" + value;
        }
        else
        {
            mUp.gameObject.SetActive(false);
            mDown.gameObject.SetActive(true);
            mIsDown = true;
            mDownLabel.text = value.ToString();
        }

        value = Mathf.Abs(value);
        // persist is the tick count, TotalTime / DeltaTime truncated to an int.
        int persist = (int)(TotalTime / DeltaTime);
        //20次 一次变化量
        mDeltaValue = value / persist;
        // Example with persist 20: a difference of 1005 gives a step of 50 and a remainder of 5,
        // so twenty steps plus the remainder cover the whole difference.
        mLastValue = value - mDeltaValue * persist;
        //变化太小处理 
        if (value < 15)
        {
            mDeltaValue = 1;
            mLastValue = 1;
        }

        mCurVal = mFrom;
        mChangeVal = 0;
        mUpdateTime = 0;
        // Because the last update time is 0, the first Update after OnInit ticks immediately, as
        // long as Time.time already exceeds DeltaTime.
        mLastUpdateTime = 0;

        transform.localPosition = new Vector3(0, OffsetY, 0);
    }

    private void Update()
    {
        if (Time.time - mLastUpdateTime > DeltaTime)
        {
            UpdateMiddle();
            mLastUpdateTime = Time.time;
        }
    }

    private void UpdateMiddle()
    {
        if (mIsDown)
        {
            // Once the target is reached, further ticks do nothing.
            if (mCurVal <= mTo)
            {
                return;
            }

            if ((mCurVal - mLastValue) > mTo)
            {
                mCurVal -= mDeltaValue;
            }
            else
            {
                //最后值
                mCurVal -= mLastValue;
            }
        }
        else
        {
            if (mCurVal >= mTo)
            {
                return;
            }

            // Tracing 1000 to 2005 with a step of 50 and a remainder of 5: the label adds 50 up to
            // 2000, then 2000 + 5 is not below 2005, so it adds the remainder and lands on 2005.
            if (mCurVal + mLastValue < mTo)
            {
                mCurVal += mDeltaValue;
            }
            else
            {
                //最后值
                mCurVal += mLastValue;
            }
        }

        mMiddlLabel.text = mCurVal.ToString();
    }
}
