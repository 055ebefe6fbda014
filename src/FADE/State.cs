// A panel's fade in/out; each frame hands the fade's ratio (0 to 1) to the callback.
namespace FADE
{
    public class State
    {
        float mFadeInTime;
        float mFadeOutTime;
        float mElapsed;
        /// <summary>
        /// Starts hidden. Hide and Show are resting steps, and FadeIn and FadeOut are the moving
        /// ones.
        /// </summary>
        STEP mStep = STEP.Hide;
        DelegateOnFadeProcess mCallback;

        /// <summary>
        /// Durations are in seconds. Until they are set both are 0, and any fade finishes on the
        /// first Process.
        /// </summary>
        public void Init(float fadeInTime, float fadeOutTime)
        {
            mFadeInTime = fadeInTime;
            mFadeOutTime = fadeOutTime;
        }

        public void BeginFadeIn(DelegateOnFadeProcess callback)
        {
            Begin(STEP.FadeIn, callback);
        }

        public void BeginFadeOut(DelegateOnFadeProcess callback)
        {
            Begin(STEP.FadeOut, callback);
        }

        /// <summary>
        /// Restarts the timer and reports ratio 0 at once, so the callback sees the start before
        /// the first Process. A fade already under way is cut off.
        /// </summary>
        void Begin(STEP step, DelegateOnFadeProcess callback)
        {
            mStep = step;
            mElapsed = 0;
            mCallback = callback;
            callback(0);
        }

        public bool IsShow()
        {
            return mStep == STEP.Show;
        }

        public void Process(float deltaTime)
        {
            // Resting steps return early, so the callback is not called again after a fade
            // completes.
            if (mStep != STEP.FadeIn && mStep != STEP.FadeOut) return;
            float time = mStep == STEP.FadeIn ? mFadeInTime : mFadeOutTime;
            mElapsed += deltaTime;
            // Example: a 0.5 s fade after 0.2 s gives 0.4. A time of zero or less finishes in one
            // step with ratio 1.
            float ratio = time > 0 ? UnityEngine.Mathf.Clamp01(mElapsed / time) : 1;
            // The step flips before the last callback, so IsShow is already true when the callback
            // receives 1 at the end of a fade in.
            if (ratio >= 1) mStep = mStep == STEP.FadeIn ? STEP.Show : STEP.Hide;
            mCallback(ratio);
        }
    }
}
