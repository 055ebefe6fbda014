/*
 * Turns screen touches, or mouse presses on desktop, into targeting input for the player's current
 * actor. Each Update counts active touches, drops input outside the screen or while the game
 * camera is inactive, and asks CreateTouchMsg for the first touch not covered by NGUI, using the
 * static mTouchWorks flags so a touch that began over the UI is not treated as world input.
 * CheckTouchEvent then updates the press, drag and release bookkeeping, and on Down or Move a
 * world raycast picks the nearest other actor and passes it, with a hit point, to PLAYER.SetInput.
 */
using System;
using DataProperty;
using UnityEngine;

public class GestureInputOnPhone : MonoBehaviour
{
    private enum TouchType
    {
        None,
        Down,
        Move,
        Up
    }

    private class TouchMsg
    {
        public GestureInputOnPhone.TouchType Type;
        public Vector3 Position = new Vector3();

        public TouchMsg()
        {
            this.Type = GestureInputOnPhone.TouchType.None;
        }
    }

    private struct DepthEntry
    {
        public int depth;
        public RaycastHit hit;
    }

    /// <summary>
    /// Restricts world raycasts to physics layers 12 and 14; this mask and the 60-unit range are
    /// shared by Update and CheckTouchEvent.
    /// </summary>
    private const int raycastMask = 1 << 12 | 1 << 14;

    private float mTouchDownTime;
    private float mTouchUpTime;
    private int mTouchCnt;
    private Actor mTouchActor;
    private Vector3 mTouchDownPoint = new Vector3();
    private Vector3 mOriginDownPoint = new Vector3();
    private float mMoveOffset = 40f;
    private float mRecoverJoyTime = 0.5f;

    /// <summary>
    /// Index of the touch or mouse button that CreateTouchMsg last accepted; it keeps its previous
    /// value when nothing is accepted.
    /// </summary>
    public int UsefulTouchIndex = -1;

    public float TouchDownTime
    {
        get { return this.mTouchDownTime; }
        set { this.mTouchDownTime = value; }
    }

    private void Update()
    {
        if (PLAYER.CurrentActor == null)
            return;

        int touchCount = 0;

        if (Application.isMobilePlatform)
        {
            touchCount = this.GetTouchCount(true);
        }
        else
        {
            // Desktop still reads real touches when EasyTouch remote mode is on, because
            // GetTouchCount checks enableRemote itself.
            touchCount = this.GetTouchCount(false);
        }

        if (touchCount == 0)
        {
            return;
        }

        // Input is ignored whenever the mouse position lies outside the screen rectangle, even
        // when touches are being read.
        if (Input.mousePosition.x < 0 || Input.mousePosition.x > Screen.width
            || Input.mousePosition.y < 0 || Input.mousePosition.y > Screen.height)
            return;

        if (!Singleton<ZooGameCamera>.inst.cameraAcive)
            return;

        TouchMsg msg = this.CreateTouchMsg(touchCount);

        if (msg == null)
            return;


        // A fresh world press takes control back from auto hunting: a running auto hunt is
        // switched off with a message, and when the mode is set but not running its timer is
        // stopped.
        if (msg.Type == TouchType.Down)
        {
            if(PLAYER.auto_hunt)
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork( false );
                UI.MessageLine(TEXT.MESSAGE("TempOperationStart"));
            }
            if(PLAYER.auto_hunt_mode && !PLAYER.auto_hunt)
            {
                Singleton<GameManager>.inst.StopAutoHuntTimer();
            }
        }


        // CheckTouchEvent runs before the targeting raycast, so on Down the press time and touch
        // target are already recorded; Up and None messages get no raycast below.
        this.CheckTouchEvent(msg);

        if (msg.Type == TouchType.Move || msg.Type == TouchType.Down)
        {
            QuestManager.IsTreasuring = false;
            Ray ray = Camera.main.ScreenPointToRay(msg.Position);
            RaycastHit[] raycastHitArray = Physics.RaycastAll(ray, 60f, raycastMask);

            if (raycastHitArray != null && raycastHitArray.Length > 0)
            {
                // RaycastAll returns hits in no guaranteed order, so when no eligible actor is
                // found the point sent is simply the first hit in the array and the actor is null.
                RaycastHit point = raycastHitArray[0];

                float findDis = 10000f;
                Actor findActor = null;
                foreach (RaycastHit i in raycastHitArray)
                {
                    Actor targetActor = i.transform.GetComponent<Actor>();
                    if (targetActor != null)
                    {
                        //자기 자신은 타겟팅하지 않음.
                        if (!targetActor.IsMyActor)
                        {
                            // While the current actor is in skill stand no actor can be chosen and
                            // only a ground point is sent.
                            if (!PLAYER.CurrentActor.isSkillStand)
                            {
                                if (i.distance < findDis)
                                {
                                    findDis = i.distance;
                                    findActor = targetActor;
                                    point = i;
                                }
                            }
                        }
                    }
                }
                // Only the press itself requests an action; held moves update target and point
                // with doAction false.
                bool doAction = msg.Type == TouchType.Down;

                PLAYER.SetInput(findActor, point.point, doAction);
            }
        }
    }

    /// <summary>
    /// Scans touches in index order and returns the first that counts as world input, or null. A
    /// touch not over the UI stops the scan: Down marks it in mTouchWorks and is accepted, while
    /// Move and Up are accepted only if that index was marked, Up also clearing the mark. A touch
    /// over the UI clears its mark on Down, but a marked touch released over the UI is still
    /// accepted as an Up.
    /// </summary>
    private TouchMsg CreateTouchMsg(int touchCnt)
    {
        TouchMsg touchMsg = null;
        bool flag = false;

        int i;
        for (i = 0; i < touchCnt; i++)
        {
            bool isHover = this.IsTouchHoverNGUI(i);

            this.GetTouchMsg(i, out touchMsg);

            if (!isHover)
            {
                flag = true;

                if (touchMsg.Type == TouchType.Down)
                {
                    GestureInputOnPhone.mTouchWorks[i] = true;
                }
                else if (touchMsg.Type == TouchType.Up)
                {
                    if (!GestureInputOnPhone.mTouchWorks[i])
                    {
                        flag = false;
                    }
                    GestureInputOnPhone.mTouchWorks[i] = false;
                }
                else if (touchMsg.Type == TouchType.Move && !GestureInputOnPhone.mTouchWorks[i])
                {
                    flag = false;
                }

                // A touch of type None is accepted here and returned, and Update then does nothing
                // with it beyond CheckTouchEvent.
                break;
            }

            if (touchMsg.Type == TouchType.Down)
            {
                GestureInputOnPhone.mTouchWorks[i] = false;
            }
            else if (GestureInputOnPhone.mTouchWorks[i] && touchMsg.Type == TouchType.Up)
            {
                flag = true;
                GestureInputOnPhone.mTouchWorks[i] = false;
                break;
            }
        }

        if (flag)
        {
            // i is the accepted touch, because every path that leaves flag true breaks out of the
            // loop at that index.
            this.UsefulTouchIndex = i;
            return touchMsg;
        }

        return null;
    }

    /// <summary>
    /// Without EasyTouch remote, desktop treats the index as a mouse button, preferring the press
    /// frame over held over release; touches map Began to Down, Moved and Stationary to Move, Ended
    /// to Up, and any other phase leaves None.
    /// </summary>
    private void GetTouchMsg(int index, out TouchMsg msg)
    {
        msg = new TouchMsg();

        if (!Application.isMobilePlatform && !EasyTouch.instance.enableRemote)
        {
            if (Input.GetMouseButtonDown(index))
            {
                msg.Type = TouchType.Down;
            }
            else if (Input.GetMouseButton(index))
            {
                msg.Type = TouchType.Move;
            }
            else if (Input.GetMouseButtonUp(index))
            {
                msg.Type = TouchType.Up;
            }

            msg.Position = Input.mousePosition;
        }
        else
        {
            Touch touch = Input.GetTouch(index);
            if (touch.phase == TouchPhase.Began)
            {
                msg.Type = TouchType.Down;
            }
            else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
            {
                msg.Type = TouchType.Move;
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                msg.Type = TouchType.Up;
            }

            msg.Position = touch.position;
        }
    }

    /// <summary>
    /// A hit counts as visible when its collider has no UIPanel above it, or that panel reports the
    /// hit point inside its visible area.
    /// </summary>
    private bool IsVisible(ref DepthEntry de)
    {
        UIPanel uIPanel = NGUITools.FindInParents<UIPanel>(de.hit.collider.gameObject);

        return uIPanel == null || uIPanel.IsVisible(de.hit.point);
    }

    /// <summary>
    /// Same visibility test for a raw RaycastHit, used when the UI ray hits exactly one collider.
    /// </summary>
    private static bool IsVisible(ref RaycastHit hit)
    {
        UIPanel uIPanel = NGUITools.FindInParents<UIPanel>(hit.collider.gameObject);

        if (!(uIPanel == null) && !uIPanel.IsVisible(hit.point))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// One flag per touch or mouse-button index, marking presses that began in the world; being
    /// static, it is shared by every instance.
    /// </summary>
    private static bool[] mTouchWorks = new bool[10];
    private static GestureInputOnPhone.DepthEntry mHit = default(GestureInputOnPhone.DepthEntry);
    /// <summary>
    /// Scratch list reused across calls by IsTouchHoverNGUI; it is emptied before that method
    /// returns.
    /// </summary>
    private static BetterList<DepthEntry> mHits = new BetterList<GestureInputOnPhone.DepthEntry>();

    /// <summary>
    /// Returns true when the ray through the touch, cast from the NGUI camera against the UI layers
    /// plus two extra layer bits, hits something whose panel shows that point.
    /// </summary>
    private bool IsTouchHoverNGUI(int touchIndex)
    {
        LayerMask layerMask = Singleton<GameManager>.inst.NGUILayers;
        layerMask.value |= 65536;
        layerMask.value |= 32768;

        Vector2 screenSpacePos;

        if (Application.isMobilePlatform || EasyTouch.instance.enableRemote)
        {
            Touch touch = Input.GetTouch(touchIndex);
            screenSpacePos = touch.position;
        }
        else
        {
            screenSpacePos = Input.mousePosition;
        }

        // The result starts false and becomes true only through the panel visibility tests further
        // down; with no hits it stays false.
        bool notAllHit = false;
        Ray ray = UICamera.mainCamera.ScreenPointToRay(screenSpacePos);
        RaycastHit[] raycastHitArray = Physics.RaycastAll(ray, float.MaxValue, (int)layerMask);

        if (raycastHitArray.Length > 1)
        {
            for (int i = 0; i < raycastHitArray.Length; i++)
            {
                GameObject collideObject = raycastHitArray[i].collider.gameObject;
                UIWidget uIWidget = collideObject.GetComponent<UIWidget>();
                if (uIWidget != null)
                {
                    if (!uIWidget.isVisible)
                    {
                        notAllHit = false;
                    }

                    if (uIWidget.hitCheck != null && !uIWidget.hitCheck(raycastHitArray[i].point))
                    {
                        notAllHit = false;
                    }
                }
                else
                {
                    UIRect uIRect = NGUITools.FindInParents<UIRect>(collideObject);
                    if (uIRect != null && uIRect.finalAlpha < 0.001f)
                    {
                        notAllHit = false;
                    }
                }

                GestureInputOnPhone.mHit.depth = NGUITools.CalculateRaycastDepth(collideObject);

                // Hits whose raycast depth equals int.MaxValue are left out of the depth list.
                if (GestureInputOnPhone.mHit.depth != 2147483647)
                {
                    GestureInputOnPhone.mHit.hit = raycastHitArray[i];
                    GestureInputOnPhone.mHits.Add(GestureInputOnPhone.mHit);
                }
            }

            // Sorted deepest first, so the highest NGUI depth is tested first.
            GestureInputOnPhone.mHits.Sort(delegate(GestureInputOnPhone.DepthEntry r1, GestureInputOnPhone.DepthEntry r2)
            {
                return r2.depth.CompareTo(r1.depth);
            });

            // Any visible entry makes the result true; the list is cleared in every case so the
            // next call starts empty.
            for (int i = 0; i < GestureInputOnPhone.mHits.size; i++)
            {
                if (this.IsVisible(ref GestureInputOnPhone.mHits.buffer[i]))
                {
                    notAllHit = true;
                    GestureInputOnPhone.mHits.Clear();
                }
            }

            GestureInputOnPhone.mHits.Clear();
        }
        else if (raycastHitArray.Length == 1)
        {
            // With exactly one hit the depth list is skipped and the panel test alone decides.
            GameObject collideObject = raycastHitArray[0].collider.gameObject;
            UIWidget uIWidget = collideObject.GetComponent<UIWidget>();
            if (uIWidget != null)
            {
                if (!uIWidget.isVisible)
                {
                    notAllHit = false;
                }
                if (uIWidget.hitCheck != null && uIWidget.hitCheck(raycastHitArray[0].point))
                {
                    notAllHit = false;
                }
            }
            else
            {
                UIRect uIRect = NGUITools.FindInParents<UIRect>(collideObject.gameObject);
                if (uIRect != null && uIRect.finalAlpha < 0.001f)
                {
                    notAllHit = false;
                }
            }

            if (GestureInputOnPhone.IsVisible(ref raycastHitArray[0]))
            {
                notAllHit = true;
            }
        }

        return notAllHit;
    }

    /// <summary>
    /// Without real touches or remote mode, a press, hold or release of mouse button 0 counts as
    /// one touch at index 0; other buttons are never counted.
    /// </summary>
    private int GetTouchCount(bool realTouch)
    {
        int result = 0;
        if (realTouch || EasyTouch.instance.enableRemote)
        {
            result = Input.touchCount;
        }
        else if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Called on every press and after a recovery drag; clearing SkillAndFindTouchTime also disarms
    /// the drag recovery check in CheckTouchEvent until it is set again.
    /// </summary>
    private void EnableUsingJoy()
    {
        //최초 터치시 감시값 리셋
        PLAYER.CurrentActor.isSkillStand = false;
        PLAYER.SkillAndFindTouchTime = 0;
    }

    private void CheckTouchEvent(TouchMsg msg)
    {
        if (msg.Type == TouchType.Down)
        {
            // The press time lets each Move report how long the touch has been held.
            this.mTouchDownTime = Time.time;

            Ray ray = Camera.main.ScreenPointToRay(msg.Position);
            RaycastHit[] raycastHitArray = Physics.RaycastAll(ray, 60f, raycastMask);

            // Starts from the fixed point (999, 999, 999), which the Up branch sends when the
            // press hit nothing or hit an actor.
            mTouchDownPoint = new Vector3(999f, 999f, 999f);

            if (raycastHitArray.Length > 0)
            {
                RaycastHit raycastHit = raycastHitArray[0];
                bool isFind = false; //타겟 찾음.

                // The loop does not stop at a match, so when several other actors are hit the last
                // one in the array becomes mTouchActor; with no hits at all mTouchActor keeps the
                // value from the previous press.
                foreach (RaycastHit i in raycastHitArray)
                {
                    Actor targetActor = i.transform.GetComponent<Actor>();
                    if (targetActor != null)
                    {
                        //자기 자신이 아니어야 한다.
                        if (targetActor != PLAYER.CurrentActor)
                        {
                            isFind = true;
                            mTouchActor = targetActor;
                        }
                    }
                }

                if (!isFind)
                {
                    //타겟이 없다면, 십자가 표시를 위한 좌표를 가지고 있자.
                    mTouchDownPoint = raycastHit.point;

                    mTouchActor = null;
                }
            }

            // mTouchCnt counts every world hit of this press, actors or not.
            this.mTouchCnt = raycastHitArray.Length;
            this.EnableUsingJoy();
        }
        else if (msg.Type == TouchType.Move)
        {
            // 마우스 또는 터치를 누른시간을 체크
            PLAYER.TouchHoldTime = Time.time - this.mTouchDownTime;

            // 이동시 mOriginDownPoint과 현재 포지션을 비교하여 조이스틱 부활
            // 눌렀던 위치와의 거리 측정
            float dis = Vector3.SqrMagnitude(msg.Position - this.mOriginDownPoint);

            // 한계 거리 이상 이동했을 경우
            // Delay 시간이 지난 후
            if (dis > this.mMoveOffset &&
                PLAYER.SkillAndFindTouchTime != 0f &&
                Time.time - PLAYER.SkillAndFindTouchTime >= this.mRecoverJoyTime)
            {
                // The check above compares squared screen distance with mMoveOffset 40, so a
                // 7-pixel step (49) passes and a 6-pixel one (36) does not; it also needs a
                // recorded SkillAndFindTouchTime at least mRecoverJoyTime 0.5 s old.
                EnableUsingJoy();
            }
            // 갱신
            this.mOriginDownPoint = msg.Position;

            // mOriginDownPoint is overwritten on every Move and never on Down, so the drag
            // distance above is measured between consecutive Move frames.
            Ray ray = Camera.main.ScreenPointToRay(msg.Position);
            RaycastHit[] raycastHitArray = Physics.RaycastAll(ray, 60f, raycastMask);

            if (raycastHitArray.Length == 0)
            {
                // 더이상 타겟이 없다. (외부 영역이다.)
                // 오너 액터를 초기화한다.
                // 좌표 값도 이상한 곳으로 설정한다.
                PLAYER.SetInput(null, new Vector3(999f, 999f, 999f), true);
            }
        }
        else if (msg.Type == TouchType.Up)
        {
            //타겟이 없으면 안되는데... 강제로!
            if (PLAYER.input_target_actor == null)
            {
                // The press target is dropped when PLAYER no longer holds an input target, so the
                // release sends only the recorded point.
                this.mTouchActor = null;
            }

            // The release resends the actor and point captured on press, with doAction false and
            // the fourth argument true.
            PLAYER.SetInput(this.mTouchActor, this.mTouchDownPoint, false, true);
        }
    }
}
