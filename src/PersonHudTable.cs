/*
 * Table of chat entries that shows or hides itself through SetEnable and orders its rows by their
 * ListItem_Chater timestamps, newest first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PersonHudTable : UITable {
    public void SetEnable(bool enable) {
        if (enable) {
            gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
    }

    protected override void Sort(List<Transform> list) {
        // Returning -1 when c1's stamp is later puts newer messages first, and equal stamps
        // compare as 0. Every row must carry a ListItem_Chater.
        list.Sort(delegate(Transform c1, Transform c2) {
            ListItem_Chater dec1 = c1.GetComponent<ListItem_Chater>();
            ListItem_Chater dec2 = c2.GetComponent<ListItem_Chater>();

            DateTime oo1 = dec1.TimeStamp;
            DateTime oo2 = dec2.TimeStamp;
            if (oo1 == oo2) {
                return 0;
            } else if (oo1 > oo2) {
                return -1;
            } else {
                return 1;
            }

        });
    }
}
