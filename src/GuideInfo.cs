using System.Collections.Generic;
using DataProperty;

// A tutorial guide, one row of the Guide table (missing from the tree): its trigger and its steps,
// the columns Target, Path and Text being '|' lists, one entry a step.
public class GuideInfo
{
    public int ID;
    public GuideTrigger Trigger;
    public List<GuideStep> Steps = new List<GuideStep>();

    public GuideInfo(Data data)
    {
        ID = data.ID;
        Trigger = new GuideTrigger { StartType = data.GetInt("StartType"), TaskReq = data.GetInt("TaskReq"), LimitReq = data.GetInt("LimitReq") };
        string[] targets = data.GetString("Target").Split('|');
        string[] paths = data.GetString("Path").Split('|');
        string[] texts = data.GetString("Text").Split('|');
        for (int i = 0; i < targets.Length; i++)
        {
            if (targets[i] == string.Empty) continue;
            Steps.Add(new GuideStep { Target = targets[i], Path = i < paths.Length ? paths[i] : string.Empty, Text = i < texts.Length ? texts[i] : string.Empty });
        }
    }
}
