/*
 * Keeps every Animator under this object at a root Animator's speed. Init caches the children and
 * copies the speed once, and Update re-copies it each frame, skipping destroyed ones.
 */
using UnityEngine;

public class ZooEffectSpeed : MonoBehaviour 
{
    private Animator rootAnimator;
    private Animator[] animators;

    internal void Init(Animator _rootAnimator)
    {
        this.rootAnimator = _rootAnimator;
        // Init must run before Update, which uses this array.
        animators = GetComponentsInChildren<Animator>();
        animators.ForEach(animator =>
        {
            animator.speed = rootAnimator.speed;
        });
    }

    private void Update()
    {
        animators.ForEach(animator =>
        {
            if (animator != null)
                animator.speed = rootAnimator.speed;
        });

    }
}
