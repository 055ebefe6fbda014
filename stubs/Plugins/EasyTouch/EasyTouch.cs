// Stand-in for EasyTouch (Hedgehog Team): the instance with its flags, the touch and swipe events
// raised from the engine stand-in's mouse input, and Gesture.
using UnityEngine;

public class Gesture
{
    public int fingerIndex;
    public Vector2 position;
    public Vector2 startPosition;
    public Vector2 deltaPosition;
    public float actionTime;
    public EasyTouch.SwipeType swipe;
    public float swipeLength;
    public Vector2 swipeVector;
    public GameObject pickObject;
}

public class EasyTouch : MonoBehaviour
{
    public enum SwipeType { None, Left, Right, Up, Down, Other }

    public delegate void TouchStartHandler(Gesture gesture);
    public delegate void SwipeStartHandler(Gesture gesture);
    public delegate void SwipeHandler(Gesture gesture);
    public delegate void SwipeEndHandler(Gesture gesture);

    public static event TouchStartHandler On_TouchStart;
    public static event SwipeStartHandler On_SwipeStart;
    public static event SwipeHandler On_Swipe;
    public static event SwipeEndHandler On_SwipeEnd;

    static EasyTouch mInstance;
    /// <summary>
    /// These flags are stored but never read in this stub, unlike EasyTouch, where they change how
    /// input is taken.
    /// </summary>
    public bool enabledNGuiMode;
    public bool enableRemote;

    Vector2 start;
    bool down, swiping;
    float downTime;

    public static EasyTouch instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("EasyTouch");
                Object.DontDestroyOnLoad(go);
                mInstance = go.AddComponent<EasyTouch>();
            }
            return mInstance;
        }
    }

    void Awake()
    {
        if (mInstance == null) mInstance = this;
    }

    /// <summary>
    /// Only the left mouse button drives this stub, and only four events are raised, whereas
    /// EasyTouch also reads real touches and raises tap, hold and other events.
    /// </summary>
    void Update()
    {
        Vector2 pos = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            down = true; swiping = false; start = pos; downTime = Time.realtimeSinceStartup;
            if (On_TouchStart != null) On_TouchStart(Make(pos));
        }
        else if (down && Input.GetMouseButton(0))
        {
            if (!swiping && (pos - start).magnitude > 1f)
            {
                swiping = true;
                if (On_SwipeStart != null) On_SwipeStart(Make(pos));
            }
            if (swiping && On_Swipe != null) On_Swipe(Make(pos));
        }
        else if (down)
        {
            down = false;
            if (swiping && On_SwipeEnd != null) On_SwipeEnd(Make(pos));
            swiping = false;
        }
    }

    Gesture Make(Vector2 pos)
    {
        Vector2 d = pos - start;
        SwipeType s = SwipeType.None;
        if (d.magnitude > 1f) s = Mathf.Abs(d.x) > Mathf.Abs(d.y) ? (d.x > 0 ? SwipeType.Right : SwipeType.Left) : (d.y > 0 ? SwipeType.Up : SwipeType.Down);
        return new Gesture { position = pos, startPosition = start, deltaPosition = d, swipe = s, swipeLength = d.magnitude, swipeVector = d, actionTime = Time.realtimeSinceStartup - downTime };
    }
}
