/*
 * Drives a third-person camera rig that follows a target. Its position is the target plus height
 * and width offsets, it is pitched by angle_x at a fixed yaw of 135 degrees, and it is scaled by
 * distance. Public fields hold target values, and the private m fields ease toward them in Apply
 * on every LateUpdate. Modes set those targets through InitValue, and Update switches between
 * Default and Zoom targets on mouse wheel or two-finger pinch input. Init must be given a target
 * first; losing the target disables the component until Init runs again.
 */
using UnityEngine;

/// <summary>
/// 游戏相机(3rd TPS Camera current)
/// </summary>
public class ZooGameCamera : Singleton<ZooGameCamera>
{
    //目标Transform,相机最后的位置和目标保持一定的高度偏移与距离偏移
    private Transform mTargetTransform;
    public float distance = 7;//Distance to target.
    public float angle_x = 3;//towards target angle x
    public float heightOffset = 0.5f;//vertical, Height offset on parent
    public float widthOffset = 0f;//horizontal offset on parent
    private float mWidthOffset = 0f;//horizontal offset on parent

    private float mDistance = 7;//Distance to target.
    private float mAngle_x = 3;//towards target angle x
    private float mHeightOffset = 0.5f;//vertical, Height offset on parent

    //插值平滑
    public float smooth = 3;

    //移动目标位置
    private Vector3 targetPosition;
    //是否初始化好了
    private bool hasInit = false;

    //相机状态
    public bool cameraAcive = true;

    public Camera mainCamera;
    public Camera effectCamera;
    public GameObject opaEffect;
    //主相机模式
    public enum CameraMode
    {
        Default,//普通
        Sub,//过场
        Zoom,//特写
        Fixed,//固定
    }
    //记录当前相机模式
    private CameraMode mCurCameraMode;
    /// <summary>
    /// Setting the mode only changes the target values; Apply then eases toward them over later
    /// frames.
    /// </summary>
    public CameraMode cameraMode
    {
        get
        {
            return mCurCameraMode;
        }
        set
        {
            InitValue(value);
        }
    }

    /// <summary>
    /// Nominal distance for each mode, which ShakeCamera uses when restoring; an unlisted value
    /// returns 0.
    /// </summary>
    public float this[CameraMode _mode]
    {
        get
        {
            if (_mode == CameraMode.Default)
            {
                return CFG.CameraDistance;
            }
            else if (_mode == CameraMode.Sub)
            {
                return 8.82f;
            }
            else if (_mode == CameraMode.Zoom)
            {
                return 18f;
            }
            else if (_mode == CameraMode.Fixed)
            {
                return CFG.CameraDistance;
            }
            return 0;
        }
    }

    /// <summary>
    /// 初始化相机
    /// </summary>
    public void Init(Transform _target, CameraMode mode = CameraMode.Default)
    {
        // Sets the mode's targets first, then snaps the smoothed distance, angle and height to
        // them so the rig does not ease in from the field defaults.
        InitValue(mode);
        mDistance = distance;
        mAngle_x = angle_x;
        mHeightOffset = heightOffset;
        mTargetTransform = _target;
        targetPosition = mTargetTransform.position + Vector3.up * heightOffset;

        transform.position = targetPosition;
        // Yaw is set only here; Apply changes only the x angle afterwards, so the 135-degree
        // heading persists.
        transform.eulerAngles = new Vector3(mAngle_x, 135f, 0f);
        Apply();

        hasInit = true;
        this.enabled = true;
    }

    /// <summary>
    /// Only Fixed sets widthOffset; the other modes leave it at its previous value.
    /// </summary>
    private void InitValue(CameraMode _mode)
    {
        if (_mode == CameraMode.Default)
        {
            distance = CFG.CameraDistance;
            angle_x = 25;
            heightOffset = 0.5f;
        }
        else if (_mode == CameraMode.Sub)
        {
            distance = 8.82f;
            angle_x = 10;
            heightOffset = 0.5f;
        }
        else if (_mode == CameraMode.Zoom)
        {
            distance = 18f;
            angle_x = 25;
            heightOffset = 0.5f;
        }
        else if (_mode == CameraMode.Fixed)
        {
            distance = 23.6f;
            angle_x = 15.79f;
            heightOffset = -1.5f;
            widthOffset = -0.3f;
        }
        mCurCameraMode = _mode;
    }

    void Start()
    {
        Screen.sleepTimeout=SleepTimeout.NeverSleep;
        DontDestroyOnLoad(this);
    }

    void Update()
    {

        // Fixed mode ignores input, but LateUpdate still applies the rig every frame.
        if (mCurCameraMode == CameraMode.Fixed)
        {
            return;
        }

        if (!hasInit || mTargetTransform == null)
        {
            hasInit = false;
            this.enabled = false;
            return;
        }


        // Scrolling up selects Default targets and scrolling down selects Zoom targets.
        if (Input.GetAxis("Mouse ScrollWheel") != 0)
        {
            if (Input.GetAxis("Mouse ScrollWheel") > 0)
            {
                InitValue(CameraMode.Default);
            }
            else if (Input.GetAxis("Mouse ScrollWheel") < 0)
            {
                InitValue(CameraMode.Zoom);
            }

        }

        if (Input.touchCount == 2)
        {
            var touchZero = Input.GetTouch(0);
            var touchOne = Input.GetTouch(1);
            var prevTouchsPosZero = touchZero.position - touchZero.deltaPosition;
            var prevTouchsPoseOne = touchOne.position - touchOne.deltaPosition;
            float presentMagnitude;
            float prevMangnitude;
            presentMagnitude = (touchZero.position - touchOne.position).sqrMagnitude;
            prevMangnitude = (prevTouchsPosZero - prevTouchsPoseOne).sqrMagnitude;
            // Compares squared spans, so 1.05 means roughly a 2.5 percent wider finger span. A
            // zero previous span with a nonzero current one gives Infinity and selects Zoom; zero
            // for both gives NaN and changes nothing.
            if ((presentMagnitude / prevMangnitude) > 1.05f)
            {
                InitValue(CameraMode.Zoom);
            }
            else if ((presentMagnitude / prevMangnitude) < 0.95f)
            {
                InitValue(CameraMode.Default);
            }
        }

    }

    void LateUpdate()
    {
        if (!hasInit || mTargetTransform == null)
        {
            hasInit = false;
            this.enabled = false;
            return;
        }

        Apply();

        // Shaders receive the smoothed distance, not the target.
        Shader.SetGlobalFloat("_CameraDistance", mDistance);
    }

    /// <summary>
    /// 应用相机移动
    /// </summary>
    private void Apply()
    {
        // Blend factor per frame: with smooth 3 at 60 fps, each frame closes about 5 percent of
        // the gap, and Lerp clamps the factor at 1. LerpAngle acts like Lerp while the gap stays
        // under 180.
        float deltaTime = Time.deltaTime * smooth;

        mDistance = Mathf.LerpAngle(mDistance, distance, deltaTime);
        // Scaling the rig by distance scales its children's local offsets, so the main camera at
        // local z = -1 sits mDistance units back.
        transform.localScale = Vector3.one * mDistance;

        mAngle_x = Mathf.LerpAngle(mAngle_x, angle_x, deltaTime);
        Vector3 rotationEulerAngles = transform.localRotation.eulerAngles;
        rotationEulerAngles.x = mAngle_x;
        transform.localRotation = Quaternion.Euler(rotationEulerAngles);


        mHeightOffset = Mathf.LerpAngle(mHeightOffset, heightOffset, deltaTime);

        mWidthOffset = Mathf.LerpAngle(mWidthOffset, widthOffset, deltaTime);
        // Width offset moves equally along world x and z: -0.3 shifts the rig by (-0.3, 0, -0.3).
        targetPosition = mTargetTransform.position + Vector3.up * mHeightOffset + new Vector3(mWidthOffset, 0, mWidthOffset);
        transform.position = targetPosition;
    }

    //开启关闭相机
    public void SetActiveCamaras(bool activeCam)
    {
        // Both cameras and the opaEffect object are switched together.
        cameraAcive = activeCam;
        mainCamera.enabled = activeCam;
        effectCamera.enabled = activeCam;
        opaEffect.SetActive(activeCam);
    }

    public void MoveMainCamera(bool move)
    {
        if (move)
        {
            // The local offset is multiplied by the rig's distance scale, so the camera moves far
            // above the scene; false restores the normal (0, 0, -1).
            mainCamera.transform.localPosition = new Vector3(0, 1000, -1);
        }
        else
        {
            mainCamera.transform.localPosition = new Vector3(0, 0, -1);
        }
    }
}
