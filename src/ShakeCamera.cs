/*
 * Shakes the shared ZooGameCamera by toggling one chosen parameter (distance, height offset, width
 * offset or x angle) between a saved base value and the base plus ShakeRange. The toggles are
 * spaced ShakeDelta apart while Enable is set. SaveCameraInfo should run before Enable is set so
 * that the base values are current. After ShakeCnt × 2 steps, the component clears Enable, resets
 * its counters and restores the camera. Start caches the camera rig and main camera transforms
 * that the restore step uses.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour 
{
    public enum Mode
    {
        DIS,
        VER,
        HOR,
        ANGLE,
    }

    private Transform mTrans;
    private Transform mMainCameraTrans;
    /// <summary>
    /// Time accumulated since the shake began.
    /// </summary>
    private float mDuringTime;
    /// <summary>
    /// Value of mDuringTime when the last step fired.
    /// </summary>
    private float mLastShakeTime;
    /// <summary>
    /// Steps taken so far: even steps apply the offset, odd steps revert it.
    /// </summary>
    private int mCurShakeIndex;
    private M3CamerInfo mM3CameraInfo = new M3CamerInfo();

    public float ShakeRange = 0.003f;
    public int ShakeCnt = 3;
    public float ShakeDelta = 0.03f;
    public bool Enable = false;
    public Mode ShakeMode = Mode.DIS;

    private void Start()
    {
        mTrans = Singleton<ZooGameCamera>.inst.transform;
        mMainCameraTrans = Singleton<ZooGameCamera>.inst.mainCamera.transform;
    }

    public void SaveCameraInfo()
    {
        mM3CameraInfo.angleX = Singleton<ZooGameCamera>.inst.angle_x;
        mM3CameraInfo.distance = Singleton<ZooGameCamera>.inst.distance;
        mM3CameraInfo.heightOffset = Singleton<ZooGameCamera>.inst.heightOffset;
        mM3CameraInfo.widthOffset = Singleton<ZooGameCamera>.inst.widthOffset;
    }

    private void RecoverCameraInfo()
    {
        Singleton<ZooGameCamera>.inst.angle_x = mM3CameraInfo.angleX;
        // Distance is reset to the current mode's nominal distance from the indexer, not the saved
        // one. The main camera's local position returns to (0, 0, -1), the same as
        // MoveMainCamera(false).
        Singleton<ZooGameCamera>.inst.distance = Singleton<ZooGameCamera>.inst[Singleton<ZooGameCamera>.inst.cameraMode];
        // Height and width are restored from the saved values.
        Singleton<ZooGameCamera>.inst.heightOffset = mM3CameraInfo.heightOffset;
        Singleton<ZooGameCamera>.inst.widthOffset = mM3CameraInfo.widthOffset;
        mMainCameraTrans.localPosition = new Vector3(0, 0, -1);
    }

    private void FixedUpdate()
    {
        if (this.Enable)
        {
                
            // Both timers start at 0, so the first step fires once mDuringTime reaches ShakeDelta.
            // With 0.03 and ShakeCnt 3, six steps fire about 0.03 s apart.
            if (mDuringTime - mLastShakeTime >= ShakeDelta)
            {
                mLastShakeTime = mDuringTime;

                if (ShakeMode == Mode.DIS)
                {
                    ShakeDis();
                }
                else if (ShakeMode == Mode.VER)
                {
                    ShakeVertical();
                }
                else if (ShakeMode == Mode.HOR)
                {
                    ShakeHor();
                }
                else if (ShakeMode == Mode.ANGLE)
                {
                    ShakeAngle();
                }

                mCurShakeIndex++;
            }
            
            // Because ShakeCnt × 2 is even, the last step taken is an odd, reverting step before
            // the reset.
            if (mCurShakeIndex >= ShakeCnt * 2)
            {
                this.Enable = false;
                mDuringTime = 0;
                mLastShakeTime = 0;
                mCurShakeIndex = 0;
                RecoverCameraInfo();
            }
            else
            {
                mDuringTime += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Even steps raise heightOffset by ShakeRange above the saved value; odd steps put the saved
    /// value back. The other shake methods follow the same pattern.
    /// </summary>
    private void ShakeVertical()
    {
        if (mCurShakeIndex % 2 == 0)
        {
            Singleton<ZooGameCamera>.inst.heightOffset = mM3CameraInfo.heightOffset + ShakeRange;
        }
        else if (mCurShakeIndex % 2 == 1)
        {
            Singleton<ZooGameCamera>.inst.heightOffset = mM3CameraInfo.heightOffset;
        }
    }

    private void ShakeDis()
    {
        if (mCurShakeIndex % 2 == 0)
        {
            Singleton<ZooGameCamera>.inst.distance= mM3CameraInfo.distance + ShakeRange;
        }
        else if (mCurShakeIndex % 2 == 1)
        {
            Singleton<ZooGameCamera>.inst.distance = mM3CameraInfo.distance;
        }
    }

    private void ShakeHor()
    {
        if (mCurShakeIndex % 2 == 0)
        {
            Singleton<ZooGameCamera>.inst.widthOffset= mM3CameraInfo.widthOffset + ShakeRange;
        }
        else if (mCurShakeIndex % 2 == 1)
        {
            Singleton<ZooGameCamera>.inst.widthOffset = mM3CameraInfo.widthOffset;
        }
    }
    private void ShakeAngle()
    {
        if (mCurShakeIndex % 2 == 0)
        {
            // angle_x is used as the rig's x rotation in degrees, so ShakeRange adds degrees here.
            Singleton<ZooGameCamera>.inst.angle_x = mM3CameraInfo.angleX + ShakeRange;
        }
        else if (mCurShakeIndex % 2 == 1)
        {
            Singleton<ZooGameCamera>.inst.angle_x = mM3CameraInfo.angleX;
        }
    }

    /// <summary>
    /// Snapshot of the camera parameters that a shake alters, taken by SaveCameraInfo.
    /// </summary>
    private struct M3CamerInfo
    {
        public float distance;
        public float angleX;
        public float heightOffset;
        public float widthOffset;
    }
}
