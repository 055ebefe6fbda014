/*
 * Drives an idle NPC. After a random pause, it cross-fades its Animator into a randomly chosen
 * "HuanHu" state, then waits for that clip to finish before it picks again. Start caches the
 * Animator and draws the first pause. Update compares the elapsed time with the pause plus the
 * length of the last clip, which it reads from the override controller. Every random integer comes
 * from a new System.Random seeded with four cryptographic bytes.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;



public class JJCNPC : MonoBehaviour
{
    private Animator mAnimator;
    public AnimClipPath animClips;
    public AnimatorOverrideController overrideController;
    private int curIdx;
    private float lastTime;
    private int waitTime = 2;
    private int waitTimeMax = 5;
    private int waitTimeMin;
    private float curAnimLen;

    void Start()
    {
        mAnimator = GetComponent<Animator>();
        waitTime = GetRandomInt(waitTimeMin, waitTimeMax);
        lastTime = Time.time;
    }

    void Update()
    {
        // On the first pass curAnimLen is 0, so only the pause counts. After that the clip length
        // is added, so a new fade never cuts the previous clip short.
        if (Time.time - lastTime > waitTime + curAnimLen)
        {
            // The upper bound is inclusive, so with 3 clips curIdx is 1, 2 or 3. That matches the
            // states HuanHu1 to HuanHu3 and the array slots 0 to 2.
            curIdx = GetRandomInt(1, animClips.anims.Length);

            mAnimator.CrossFade("HuanHu" + curIdx, 0.03f, 0, 0);
            curAnimLen = overrideController[animClips.anims[curIdx - 1].name].length;
            waitTime = GetRandomInt(waitTimeMin, waitTimeMax);
            lastTime = Time.time;


        }
    }

    private Transform FindTransform(Transform node, string name)
    {
        if (node != null)
        {
            if (node.gameObject.name == name)
            {
                return node;
            }
            else
            {
                int count = node.childCount;
                for (int i = 0; i < count; ++i)
                {
                    Transform child = node.GetChild(i);
                    Transform t = FindTransform(child, name);
                    if (t != null)
                    {
                        return t;
                    }
                }
            }
        }

        return null;

    }

    private int GetRandomInt(int min, int max)
    {
        System.Random rd = new System.Random(GetRandomSeed());
        return rd.Next(min, max + 1);
    }

    private int GetRandomSeed()
    {
        byte[] bytes = new byte[4];
        RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        rng.GetBytes(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }
}
