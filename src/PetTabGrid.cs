/*
 * Orders grid children by the last character of each GameObject name read as a digit, so "Tab2"
 * sorts before "Tab5"; names not ending in a digit throw.
 */
using System;
using UnityEngine;

public class PetTabGrid : UIGrid
{
    protected override void Sort(BetterList<Transform> list)
    {
        list.Sort(delegate(Transform c1, Transform c2)
        {
            string s1 = c1.gameObject.name;
            string s2 = c2.gameObject.name;
            int i1 = int.Parse(s1.Substring(s1.Length - 1,1));
            int i2 = int.Parse(s2.Substring(s2.Length -1,1));
            if(i1 == i2) return 0;
            return ( i1 > i2) ? 1:-1;

        });
    }
}
