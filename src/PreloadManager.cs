// PreLoadRes is an idspace table of resource paths (row Name)
// with the scene that wants them (column scene); StartPreload loads them into ResManager's cache.
using DataProperty;

public class PreloadManager
{
    private static readonly PreloadManager mInst = new PreloadManager();

    public static PreloadManager Inst
    {
        get { return mInst; }
    }

    public void Parse(string text)
    {
        DataListManager.inst.Parse("XML/PreLoadRes", text);
    }

    public void StartPreload(string scene)
    {
        DataList list = DataListManager.inst.GetDataList("PreLoadRes");
        if (list == null)
            return;
        foreach (Data data in list.AllData.Values)
        {
            if (data.GetString("scene") == scene)
                ResManager.inst.ResLoad(data.Name, typeof(UnityEngine.Object));
        }
    }
}
