/*
 * Spawns drifting cloud prefabs under this object, up to 12 children at a time. The first four
 * appear on successive frames at random x positions between -500 and 499, after an initial
 * one-second wait. Every later cloud appears at x = 1270 each time the spawn delay runs out. Each
 * cloud gets a random height between -257 and 506 and a random scale between 0.5 and 5.
 */
using UnityEngine;

public class LogInUIBgAni : MonoBehaviour
{
    private float curTime = 0;
    private float createMaxY = 506;

    private float createMinY = -257;
    private float createX = 1270;

    public GameObject[] clouds;
    private int maxObjCount = 12;

    private float randTime;
    private int randomMinTime = 3;

    private int startCount = 4;

    private void Start()
    {
        randTime = 1;
    }

    private void Update()
    {
        curTime += Time.deltaTime;

        // The cap counts every child of this object, so a new cloud spawns only after an existing
        // child has left.
        if (curTime > randTime && transform.childCount < maxObjCount)
        {

            GameObject Cloud = NGUITools.AddChild(gameObject, clouds[Random.Range(0, clouds.Length)]);

            if (startCount > 0)
            {
                Cloud.transform.localPosition = new Vector3(Random.Range(-500, 500), Random.Range(createMinY, createMaxY), 0);
                randTime = 0;
            }
            else
            {
                Cloud.transform.localPosition = new Vector3(createX, Random.Range(createMinY, createMaxY), 0);
                // With the int overload, the upper bound of Random.Range is excluded, so Range(3,
                // 4) always gives a delay of 3 seconds.
                randTime = Random.Range(randomMinTime, randomMinTime + 1);
            }

            Cloud.transform.localScale = Random.Range(0.5f, 5f)*Vector3.one;
            // The count keeps falling below zero, so the fifth and every later spawn take the edge
            // branch.
            startCount--;
            curTime = 0;
        }
    }
}
