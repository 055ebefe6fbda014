/*
 * Slides this object horizontally between evenly spaced snap points built in OnEnable, and turns
 * off mouse and touch on the sibling Camera_Eff camera while it moves. A move tweens toward a
 * point, then a coroutine or spring callback recomputes curIdx from the final position, turns
 * input back on and passes the index to onFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ViewCameraTween : MonoBehaviour
{
	public delegate void OnFinish(int curIdx);

	public int itemWidth;

	public int itemCnt;
	int itemHalfWidth;

	List<Vector3> pointList = new List<Vector3>();

	private Vector3 lastLocPos;
	int curIdx;
	public OnFinish onFinish;

	SpringPosition sp;

	private bool isLeft;
	private bool isRight;

	private bool stop;
	private Vector3 lastPoint;
	private Vector3 lastInputPos;


	public void MoveToIdx(int idx) {
		// Out-of-range requests stop at the first or last point; a zero duration still finishes
		// through the coroutine on a later frame.
		idx = Mathf.Clamp(idx, 0, pointList.Count-1);
		TweenSmooth(pointList[idx], 0f);
	}

	public void MoveLeft()
	{
		stop = true;
		// Steps to the next higher index and tweens there over half a second; stop stays true
		// until the finish step clears it.
		curIdx ++;
        curIdx = Mathf.Clamp(curIdx, 0, pointList.Count - 1);
		TweenSmooth(pointList[curIdx], 0.5f);
	}

	public void MoveRight()
	{
		stop = true;
		curIdx --;
        curIdx = Mathf.Clamp(curIdx, 0, pointList.Count - 1);
		TweenSmooth(pointList[curIdx], 0.5f);
	}

	public void EnableEvent(bool isEnable)
	{
		transform.parent.Find("Camera_Eff").GetComponent<UICamera>().useMouse = isEnable;
		transform.parent.Find("Camera_Eff").GetComponent<UICamera>().useTouch = isEnable;
	}

	void Awake()
    {

	}


    void OnEnable()
    {

        pointList.Clear();

		int leftCnt;
		int rightCnt;


		// Even count, with itemCnt 6 and itemWidth 100: half width 50, leftCnt 1, rightCnt 3,
		// giving x = -150, -50, 50, 150, 250. Odd counts leave itemHalfWidth at its previous
		// value, 0 by default.
		if(itemCnt % 2 == 0) {
			itemHalfWidth = Mathf.FloorToInt(itemWidth*.5f);
			leftCnt = (itemCnt/2)-2;
			rightCnt = leftCnt+2;
		}
		else {
			leftCnt = (itemCnt/2)-1;
			rightCnt = leftCnt+1;
		}

		for(int i=-leftCnt; i<=rightCnt; i++) {
			Vector3 point = new Vector3(i * itemWidth-itemHalfWidth, transform.localPosition.y, transform.localPosition.z);
			pointList.Add(point);
		}

		lastPoint = pointList[0];
    }

	void Update()
    {

	}


    private void Tween(Vector3 pos)
    {
		EnableEvent(false);
		// Removes any running SpringPosition first so only one spring drives the object;
		// TweenFinish then runs as its callback.
		DestroyImmediate(sp);
        sp = SpringPosition.Begin(gameObject, pos, 35f);
		sp.onFinished = TweenFinish;
    }

	void TweenFinish()
	{
		lastPoint = transform.localPosition;

		curIdx = GetIndex(lastPoint);
        curIdx = Mathf.Clamp(curIdx, 0, pointList.Count - 1);
		
		stop = false;
		EnableEvent(true);

		if(onFinish != null) onFinish(curIdx);
	}
	



	private void TweenSmooth(Vector3 pos, float delaytime = 0.5f)
    {
        EnableEvent(false);

        TweenPosition.Begin(gameObject, delaytime, pos);
		StartCoroutine(TweenSmoothFinish(delaytime));
    }

	IEnumerator TweenSmoothFinish(float delaytime)
	{
		yield return new WaitForSeconds(delaytime);
		
		TweenPosition tp = GetComponent<TweenPosition>();
		// Snaps to the tween's target so that GetIndex, which needs a match within 0.01, can find
		// the point; a miss returns -1, which is clamped to 0.
		if(tp != null) transform.localPosition = tp.to;
		lastPoint = transform.localPosition;
		curIdx = GetIndex(lastPoint);
        curIdx = Mathf.Clamp(curIdx, 0, pointList.Count - 1);
		stop = false;
		EnableEvent(true);
		DestroyImmediate(GetComponent<TweenPosition>());
		DestroyImmediate(GetComponent<SpringPanel>());

		if(onFinish != null) onFinish(curIdx);
	}


	private int GetIndex(Vector3 pos)
	{
		for(int i=0; i<pointList.Count; i++) {
			Vector3 point = pointList[i];
			if(Vector3.Distance(point, pos) < 0.01f) {
				return i;
			}
		}
		return -1;
	}


	private Vector3 GetNearstPoint(float dot)
	{
		Vector3 nearstPoint = Vector3.zero;
		float dist = float.MaxValue;
		List<Vector3> pointList = new List<Vector3>();

		// Keeps only points strictly to the right when dot is positive, otherwise strictly to the
		// left, then returns the closest; with none on that side it returns Vector3.zero.
		if(dot > 0) {
			foreach(Vector3 point in this.pointList) {
				if(point.x > transform.localPosition.x) {
					pointList.Add(point);
				}
			}
		}
		else {
			foreach(Vector3 point in this.pointList) {
				if(point.x < transform.localPosition.x) {
					pointList.Add(point);
				}
			}
		}

		foreach(Vector3 p in pointList) {
			float d = (p-transform.localPosition).magnitude;
			if(d < dist) {
				dist = d;
				nearstPoint = p;
			}
		}

		return nearstPoint;
	}
}
