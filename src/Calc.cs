/*
 * Turns levelled table rows from DataListManager into experience bounds for a level, or into a
 * level plus its bounds and progress for an experience or VIP total. Each walk takes the preceding
 * entry as the lower bound, so it relies on entries arriving in ascending order. A last helper
 * counts a string's display width.
 */
using UnityEngine;
using System.Text;
using DataProperty;

public static class Calc {

    /// <summary>
    /// The job's expType picks the exp row. With level1=100, level2=250 and level 2, min ends at
    /// 100 and max at 250; a level missing from the row leaves max at 0.
    /// </summary>
    public static void GetExpRange(string jobID, int level, out int min, out int max) {
        Data data = DataListManager.inst.GetData("Job", jobID);
        var expType = data.GetString("expType");
        Data expData = DataListManager.inst.GetData("exp", expType);
        min = 0;
        max = 0;
        foreach (var kv in expData) {
            // Keys must read "level" followed by digits, or int.Parse throws.
            int l = int.Parse(kv.Key.Replace("level",string.Empty));
            int expNum = kv.Value.GetInt();
            if (level == l) {
                max = expNum;
                break;
            } else {
                min = expNum;
            }
        }
    }

    public static void GetPetExpRange(int level, out int min, out int max) {
        // Same walk as GetExpRange, over exp row 2.
        Data expData = DataListManager.inst.GetData("exp", 2);
        min = 0;
        max = 0;
        foreach (var kv in expData) {
            int l = int.Parse(kv.Key.Replace("level", string.Empty));
            int expNum = kv.Value.GetInt();
            if (level == l) {
                max = expNum;
                break;
            } else {
                min = expNum;
            }
        }
    }

    /// <summary>
    /// Returns the last row index reached whose AccumulateCount is at or below exp, or -1 when exp
    /// is below row 0. Thresholds 0, 100, 300 with exp 150 give lv 1, min 100, max 300, cur 50.
    /// </summary>
    public static int GetVIPLevelByExp(int exp,out int min, out int max,out int cur) {
        DataList dataList = DataListManager.inst.GetDataList("VIP");
        int lv = -1;
        min = max = cur = 0;
        for (int i = 0; i < 100; i++) {
            var curData = dataList.Get(i);
            var expNum = curData.GetInt("AccumulateCount");
            if (exp >= expNum) {
                min = expNum;
                lv = i;
            }
            var nextData = dataList.Get(i + 1);
            if (nextData != null) {
                var nextExpNum = nextData.GetInt("AccumulateCount");
                max = nextExpNum;
                if (exp < max) {
                    break;
                }
            } else {
                break;
            }
        }
        cur = exp - min;
        return lv;
    }

    /// <summary>
    /// Returns how far curExp falls short of the AccumulateCount in the VIP row keyed by max.
    /// </summary>
    public static int GetShortMoney(int curExp, int max) {
        Data data=DataListManager.inst.GetData("VIP", max);
        return data.GetInt("AccumulateCount") - curExp;
    }

    /// <summary>
    /// Returns the first level whose value exceeds exp, or -1 if none does. With level1=100,
    /// level2=250 and exp 120 the result is lv 2, min 100, max 250, cur 20.
    /// </summary>
    public static int GetLevelByExp(string name, int exp, out int min, out int max, out int cur) {
        Data expData = DataListManager.inst.GetData("exp", name);
        int lv = -1;
        min = max = cur = 0;
        foreach (var kv in expData) {
            int l = int.Parse(kv.Key.Replace("level", string.Empty));
            int expNum = kv.Value.GetInt();
            if (exp < expNum) {
                lv = l;
                max = expNum;
                break;
            } else {
                min = expNum;
            }
        }
        cur = exp - min;
        return lv;
    }

    public static int GetWordLen(string word) {
        int len = 0;
        for (int i = 0; i < word.Length; i++) {
            // Characters above 127 count as two, so "ab中" measures 4.
            if (word[i] > 127) {
                len += 2;
            } else {
                len++;
            }
        }
        return len;
    }
}
