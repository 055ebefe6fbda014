/*
 * Keeps one Animator layer at full weight and counts down how long it stays there. Callers queue
 * requests with SetLayer; each OnUpdateLayerTime moves queued entries into the current layer when
 * that layer allows replacement, ticks the remaining time, falls back to layer 0 when it runs out,
 * and swaps layer weights only when the active index changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimaLayerManager
{
    /// <summary>
    /// Default state: layer 0 with VeryLong set, so SetTime never changes its time and it never
    /// expires.
    /// </summary>
    public static readonly LayTime zeroLayer = new LayTime(0, 10, true, true);

    Animator animator;

    public AnimaLayerManager(Animator animator)
    {
        this.animator = animator;
    }

    int lastLayer = 0;
    private LayTime layer = zeroLayer;

    List<LayTime> removelist = new List<LayTime>();
    List<LayTime> list = new List<LayTime>();
    public int AnimaLayer { get { return layer.layer; } }

    public void OnUpdateLayerTime(double dt)
    {
        lock (list)
        {
            // When several queued entries are replaceable in turn, the last one processed wins.
            foreach (LayTime lt in list)
            {
                if (layer.CanChange)
                {
                    layer = lt;

                    removelist.Add(lt);
                }
                else
                {
                    lt.SetTime(lt.time - dt);
                }
                if (lt.time <= 0)
                {
                    removelist.Add(lt);
                }
            }

            foreach (LayTime lt in removelist)
            {
                list.Remove(lt);
            }
            removelist.Clear();

        }

        // Example: SetLayer(2, 1.5) then updates with dt 0.5 give 1.0, 0.5 and 0.0 here, so the
        // third update switches back to layer 0.
        if (layer.layer != 0)
        {
            layer.SetTime(layer.time - dt);

            if (layer.time <= 0)
            {
                layer = zeroLayer;
            }
        }

        UpDateLayer();
    }

    public void SetLayer(int layer, double time, bool canChange = true, bool veryLong = false)
    {
        list.Add(new LayTime(layer, time, canChange, veryLong));
    }

    void UpDateLayer()
    {
        if (lastLayer != layer.layer)
        {
            animator.SetLayerWeight(lastLayer, 0);
            animator.SetLayerWeight(layer.layer, 1);

            lastLayer = layer.layer;
        }
    }


}

public class LayTime
{
    public int layer;
    public double time;
    public bool CanChange;
    public bool VeryLong;
    /// <summary>
    /// A non-replaceable entry can never be VeryLong, so its time always counts down.
    /// </summary>
    public LayTime(int layer, double time, bool canChange = true,bool veryLong=false)
    {
        this.layer = layer;
        this.time = time;
        CanChange = canChange;
        VeryLong = veryLong;
        if (!canChange)
            VeryLong = false;
    }

    public void SetTime(double time)
    {
        if (!VeryLong)
        {
            this.time = time;
        }
    }

}
