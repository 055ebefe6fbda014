/*
 * Loads game data tables and assets either from Unity's Resources folder or from asset bundles
 * kept under the persistent data path, and caches what it finds. InitResData runs first. It parses
 * the XML tables and fills mAllResDict from the AllResource table, mapping each resource path to a
 * bundle path. It then starts a worker thread that parses the deferred server tables, initialises
 * several managers and sets RestInit. ResLoad and ResLoadAll look a path up in that map, load its
 * dependency bundle, open the bundle through LoadBundle and cache the result, falling back to
 * Resources when no bundle serves the path.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using System.Threading;
using static NET;

/// <summary>
/// Entry in the open-bundle table: the bundle handle plus a Remove flag that each cache hit through
/// mAssetList resets to false.
/// </summary>
public class Asset
{
    public AssetBundle Bundle;
    public bool Remove;
}

public class ResManager : Singleton<ResManager>
{
    /// <summary>
    /// Single objects loaded from Resources, keyed by the exact path string; a path that Resources
    /// could not load is stored with a null value, so ContainsKey still hits and later calls return
    /// null at once.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> mRefData = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Single objects loaded from bundles or registered through AddAssetData.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> mRefAssetData = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Arrays from Resources.LoadAll keyed by path; mRefAssetDatas below holds arrays loaded from
    /// bundles.
    /// </summary>
    private Dictionary<string, UnityEngine.Object[]> mRefDatas = new Dictionary<string, UnityEngine.Object[]>();
    private Dictionary<string, UnityEngine.Object[]> mRefAssetDatas = new Dictionary<string, UnityEngine.Object[]>();
    /// <summary>
    /// Open bundles keyed by their name relative to the persistent data path without extension,
    /// such as "Resource/UI/x".
    /// </summary>
    private Dictionary<string, Asset> mAssetList = new Dictionary<string, Asset>();
    /// <summary>
    /// AllResource table: each entry's Name is a resource path and its bundlePath field names the
    /// bundle that holds it.
    /// </summary>
    private DataList mAllResList;
    /// <summary>
    /// Table keyed by bundle name whose depands field names another bundle; LoadDepandsAsset
    /// follows it.
    /// </summary>
    private DataList mAssetDepands;
    /// <summary>
    /// Ignores case, so "UI/Icon" and "ui/icon" find the same bundle, while the object caches above
    /// compare paths exactly.
    /// </summary>
    private Dictionary<string, string> mAllResDict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public bool FirInit = true;
    /// <summary>
    /// Raw text of server tables whose parsing is deferred to the worker thread, keyed
    /// "XML/Server/&lt;name&gt;"; the worker clears it when done.
    /// </summary>
    public Dictionary<string, string> ServerStr = new Dictionary<string, string>();
    public bool LoadingRes;

    /// <summary>
    /// Written by the worker thread once the deferred parsing and manager setup have all succeeded;
    /// WaitParseXMLDone polls it.
    /// </summary>
    public bool RestInit;
    private Thread mThread;
    /// <summary>
    /// Progress counters written by the worker thread while it parses ServerStr.
    /// </summary>
    public int ParseIndex;
    public int ParseTotal;
    /// <summary>
    /// The thread is created here but not started; InitResData starts it once ServerStr has been
    /// filled.
    /// </summary>
    protected override void InitAwake()
    {
        mThread = new Thread(LoadRestData);
        mThread.Priority = System.Threading.ThreadPriority.Highest;
        UnityEngine.Object.DontDestroyOnLoad(this);
    }
    /// <summary>
    /// Loads the tables only while mAllResList is null, so only the first call starts the thread;
    /// later calls only rebuild mAllResDict and, outside debug mode, reopen the base bundles.
    /// </summary>
    public void InitResData()
    {
        if (mAllResList == null)
        {
            TextAsset clientText = null;
            // In debug mode LoadBundle returns null, so everything comes from Resources and every
            // table is parsed here; ServerStr stays empty and the worker only runs the manager
            // setup.
            if (CFG.DebugMode)
            {
                // mAllResDict is still empty here, so ResLoadAll falls through to
                // Resources.LoadAll and caches the array in mRefDatas.
                UnityEngine.Object[] clients = ResLoadAll("XML/Client");
                {
                    foreach (UnityEngine.Object obj in clients)
                    {
                        TextAsset ta = obj as TextAsset;
                        string key = "XML/Client/" + ta.name;
                        DataListManager.inst.Parse(key, ta.text);
                    }
                }
                UnityEngine.Object[] serverList = ResLoadAll("XML/Server/");
                {
                    foreach (UnityEngine.Object obj in serverList)
                    {
                        TextAsset ta = obj as TextAsset;
                        string key = "XML/Server/" + ta.name;
                        DataListManager.inst.Parse(key, ta.text);
                    }
                }
                mAllResList = DataListManager.inst.GetDataList("AllResource");
                mAssetDepands = DataListManager.inst.GetDataList("AssetDepands");
                clientText = ResLoad("XML/PreLoadRes", typeof(TextAsset)) as TextAsset;
                mThread.Start();
            }
            else
            {
                
                // AllResource is parsed first because ResLoadXML below finds the XML bundles
                // through mAllResList.
                AssetBundle ab = LoadBundle("Resource/XML/resXML");
                TextAsset resxml = ab.Load("AllResource") as TextAsset;
                DataListManager.inst.Parse("AllResource", resxml.text);
                mAllResList = DataListManager.inst.GetDataList("AllResource");

                ab = LoadBundle("Resource/XML/preloadXML");
                clientText = ab.Load("PreLoadRes") as TextAsset;
                UnityEngine.Object[] serverList = ResLoadXML("XML/Server/");
                Debug.Log("Load server xml " + DateTime.Now.ToString());

                for (int i = 0; i < serverList.Length; i++) {
                    TextAsset ta = serverList[i] as TextAsset;
                    String key = "XML/Server/" + ta.name;
                        // Server tables whose key contains one of these fragments are parsed now
                        // on this thread; the rest are stored as text for the worker.
                        // Dictionary.Add throws if two assets produce the same key.
                        if (key.Contains("Skill") || key.Contains("Guide") || key.Contains("Camp") || key.Contains("Server_List") 
                        || key.Contains("Equip") || key.Contains("Card") || key.Contains("Pet") || key.Contains("WelfareConfig"))
                    { 
                        DataListManager.inst.Parse(key, ta.text);
                    }
                    else {
                        ServerStr.Add(key, ta.text);
                    }
                }
                // Started after ServerStr is complete, so the worker parses the deferred tables
                // while the client tables below are parsed here.
                mThread.Start();
                
                UnityEngine.Object[] clients = ResLoadXML("XML/Client");
                {
                    foreach (UnityEngine.Object obj in clients)
                    {
                        TextAsset ta = obj as TextAsset;
                        string key = "XML/Client/" + ta.name;
                        // AllResource was already parsed from its own bundle above; skipping it
                        // here keeps it from being parsed a second time.
                        if (key.Contains("AllResource"))
                        {
                            continue;
                        }
                        DataListManager.inst.Parse(key, ta.text);
                    }
                }
                // AssetDepands is one of the client tables, so it can only be fetched after the
                // loop.
                mAssetDepands = DataListManager.inst.GetDataList("AssetDepands");
            }
            // Both branches leave clientText holding the PreLoadRes asset.
            InitPreload(clientText);
        }
        // Rebuilt on every call; when two entries share a Name, ignoring case, the later one's
        // bundle path wins.
        mAllResDict.Clear();
        {
            foreach (var v in mAllResList.AllData.Values)
            {
                mAllResDict[v.Name] = v.GetString("bundlePath");
            }
            if (!CFG.DebugMode)
            {
                loadBaseAssetBundle();
            }
        }
    }

    /// <summary>
    /// Runs on mThread. It parses each deferred table, then initialises the managers that read
    /// them. RestInit becomes true only if every step succeeds; on an exception only the message is
    /// logged, RestInit stays false and WaitParseXMLDone keeps waiting.
    /// </summary>
    public void LoadRestData()
    {
        try
        {
            ParseIndex = 0;
            ParseTotal = ServerStr.Keys.Count;
            foreach (string key in ServerStr.Keys)
            {
                DataListManager.inst.Parse(key, ServerStr[key]);
                ParseIndex++;
            }
            PushManager.Inst.GetPushList();
            VIPManager.Inst.Init();
            PVPExpManager.Inst.Init();
            
            PLAYER.InitDungeonMap();
            PLAYER.InitWonderLandMap();

            StrongerManager.Inst.Init();
            PetTree.Init();
            RestInit = true;
            UnityEngine.Debug.Log("LoadRestCnt " + ServerStr.Count);
            ServerStr.Clear();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(e.Message);
        }
    }

    /// <summary>
    /// Coroutine that shows the loading panel only if the worker is not done, then yields one frame
    /// at a time until RestInit. The push and character setup runs only on the first pass, guarded
    /// by FirInit. It then records the current server as most recent, saves the config and enters
    /// the world.
    /// </summary>
    public IEnumerator WaitParseXMLDone()
    {
        if (!RestInit)
        {
            Panel_Loading panel = UI.GetPanel<Panel_Loading>();
            panel.InitParseRes();
            panel.SetVisible(true, false);
        }
        while (!RestInit)
        {
            yield return null;
        }
        if (FirInit)
        {
            PushManager.Inst.UpdatePush();
            Singleton<CharacterManager>.inst.InitAsyncList();
            FirInit = false;
        }

        // Adds the server if it is not in the recent list yet, otherwise moves it to the end, so
        // the list never holds it twice.
        if (!ServerManager.Instance.RecentList.Contains(ServerManager.Instance.CurServer.ID))
        {
            ServerManager.Instance.AddRecent(ServerManager.Instance.CurServer.ID);
        }
        else
        {
            ServerManager.Instance.MoveToEnd(ServerManager.Instance.CurServer.ID);
        }
        CFG_SAVE.SaveConfig();

        CFG.last_logined_ip = ServerManager.Instance.CurServer.ID.ToString();
        GAME_REQ.EnterWorld();
    }
    public void InitPreload(TextAsset text)
    {
        PreloadManager.Inst.Parse(text.text);
    }

    /// <summary>
    /// Gathers every AllResource entry whose Name contains path as a substring and loads, from that
    /// entry's bundle, the asset named by the last segment of the Name. For example, entry
    /// "XML/Server/Skill" with path "XML/Server/" loads "Skill". When no bundle opened, debug mode
    /// included, it returns Resources.LoadAll(path) instead; nothing is cached.
    /// </summary>
    public UnityEngine.Object[] ResLoadXML(string path)
    {
        UnityEngine.Object[] obj = null;
        List<UnityEngine.Object> objList = new List<UnityEngine.Object>();
        bool isOK = false;
        if (mAllResList != null)
        {
            foreach (var v in mAllResList.AllData.Values)
            {
                if (v.Name.Contains(path))
                {
                    var bundleInfo = LoadBundle("Resource/" + v.GetString("bundlePath"));
                    if (bundleInfo != null)
                    {
                        string[] vs = v.Name.Split('/');
                        string prename = string.Empty;
                        // A Name without '/' uses the search path itself as the asset name.
                        if (vs.Length > 1)
                        {
                            prename = vs[vs.Length - 1];
                        }
                        else
                        {
                            prename = path;
                        }
                        UnityEngine.Object objs = bundleInfo.Load(prename, typeof(UnityEngine.Object));
                        objList.Add(objs);
                        isOK = true;
                    }
                }
            }
        }

        if (!isOK)
        {
            obj = Resources.LoadAll(path);
        }
        else
        {
            obj = new UnityEngine.Object[objList.Count];
            for (int i = 0; i < objList.Count; i++)
            {
                obj[i] = objList[i];
            }
        }
        return obj;
    }
    /// <summary>
    /// Cached arrays are returned first. Otherwise the bundle mapped to path is opened after its
    /// dependency, and every asset in that bundle is returned and cached, not only the one named by
    /// path.
    /// </summary>
    public UnityEngine.Object[] ResLoadAll(string path)
    {
        UnityEngine.Object[] obj = null;
        if (mRefDatas.ContainsKey(path))
        {
            return mRefDatas[path];
        }
        if (mRefAssetDatas.ContainsKey(path))
        {
            return mRefAssetDatas[path];
        }
        bool canload = false;
        string bundlename = null;
        if (mAllResDict.TryGetValue(path, out bundlename))
        {
            DataProperty.Data d = mAssetDepands.Get(bundlename);
            if (d != null)
            {
                var depandsPath = d.GetString("depands");
                LoadDepandsAsset(depandsPath);
            }

            AssetBundle bundle = LoadBundle("Resource/" + bundlename);
            if (bundle != null)
            {
                obj = bundle.LoadAll();
                mRefAssetDatas.Add(path, obj);
                canload = true;
            }
        }
        // Outside debug mode, a UI path that no mapped bundle served falls back to this fixed UI
        // bundle when its file exists, and every asset in it is returned under this path.
        if (!CFG.DebugMode && !canload && path.StartsWith("UI/", StringComparison.OrdinalIgnoreCase) && File.Exists(Application.persistentDataPath + "/Resource/UI/icon02ef5e8e8b0791c10c1f2268e340f230.unity3d"))
        {
            AssetBundle bundleToday = LoadBundle("Resource/UI/icon02ef5e8e8b0791c10c1f2268e340f230");
            if (bundleToday != null)
            {
                obj = bundleToday.LoadAll();
                if (obj != null)
                {
                    mRefAssetDatas.Add(path, obj);
                    canload = true;
                }
            }
        }
        // The Resources result is cached even when empty, so later calls for the path skip the
        // bundle lookup.
        if (!canload)
        {
            obj = Resources.LoadAll(path);
            mRefDatas.Add(path, obj);
        }

        return obj;
    }

    /// <summary>
    /// Lookup only: returns the cached object, or null both when the path is not cached and when it
    /// was cached as null.
    /// </summary>
    public UnityEngine.Object CheckExist(string path)
    {
        if (mRefData.ContainsKey(path))
        {
            return mRefData[path];
        }
        if (mRefAssetData.ContainsKey(path))
        {
            return mRefAssetData[path];
        }
        return null;
    }

    /// <summary>
    /// The first object registered for a path wins; ResLoad then returns it without touching
    /// bundles.
    /// </summary>
    public void AddAssetData(string path, UnityEngine.Object obj)
    {
        if (!mRefAssetData.ContainsKey(path))
        {
            mRefAssetData.Add(path, obj);
        }
    }

    /// <summary>
    /// Loads one object by path. The name inside a bundle is the last segment, so "Sound/BGM/Town"
    /// looks for "Town".
    /// </summary>
    public UnityEngine.Object ResLoad(string path, Type type)
    {
        string[] vs = path.Split('/');
        string name = string.Empty;
        if (vs.Length > 1)
        {
            name = vs[vs.Length - 1];
        }
        else
        {
            name = path;
        }

        if (mRefData.ContainsKey(path))
        {
            return mRefData[path];
        }
        if (mRefAssetData.ContainsKey(path))
        {
            return mRefAssetData[path];
        }
        UnityEngine.Object obj = null;
        bool canload = false;
        string bundlename = null;
        if (mAllResDict.TryGetValue(path, out bundlename))
        {
            DataProperty.Data d = mAssetDepands.Get(bundlename);
            if (d != null)
            {
                var depandsPath = d.GetString("depands");
                LoadDepandsAsset(depandsPath);
            }
            AssetBundle bundle = LoadBundle("Resource/" + bundlename);
            if (bundle != null)
            {
                obj = bundle.Load(name, type);
                // The result is cached even when Load returns null; Add cannot collide because the
                // cache checks above already returned for an existing key.
                mRefAssetData.Add(path, obj);
                canload = true;
            }
        }
        if (!CFG.DebugMode && !canload && path.StartsWith("UI/", StringComparison.OrdinalIgnoreCase) && File.Exists(Application.persistentDataPath + "/Resource/UI/uid009438334e9f8797e9dfd0dbcf54e0d.unity3d"))
        {
            AssetBundle bundleToday = LoadBundle("Resource/UI/uid009438334e9f8797e9dfd0dbcf54e0d");
            if (bundleToday != null)
            {
                // Inside the fixed UI bundle, assets are named by the full path with '/' replaced
                // by '_', so "UI/Icon/Sword" becomes "UI_Icon_Sword".
                obj = bundleToday.Load(path.Replace("/", "_"), type);
                if (obj != null)
                {
                    mRefAssetData.Add(path, obj);
                    canload = true;
                }

            }
        }
        if (!canload)
        {
            // Called without the type, so the caller's as-cast decides the type; the result, null
            // included, stays cached until UnLoadRes.
            obj = Resources.Load(path);
            mRefData.Add(path, obj);
        }

        return obj;
    }

    /// <summary>
    /// Returns a bundle only if it is already open; it never opens one.
    /// </summary>
    public UnityEngine.AssetBundle GetBundleLoaded(string name)
    {
        if (mAssetList.ContainsKey(name))
        {
            mAssetList[name].Remove = false;
            return mAssetList[name].Bundle;
        }
        return null;
    }

    /// <summary>
    /// Same lookup and opening as LoadBundle, but it also runs in debug mode.
    /// </summary>
    public UnityEngine.AssetBundle LoadBundleSync(string name)
    {
        if (mAssetList.ContainsKey(name))
        {
            mAssetList[name].Remove = false;
            return mAssetList[name].Bundle;
        }

        string bundlePath = Application.persistentDataPath + "/" + name + ".unity3d";

        AssetBundle bundle = null;
        if (name.Contains("Resource/XML"))
        {
            byte[] data = File.ReadAllBytes(bundlePath);
            bundle = AssetBundle.CreateFromMemoryImmediate(data);
        }
        else
        {
            bundle = AssetBundle.CreateFromFile(bundlePath);
        }
        AddAssetRef(name, bundle);
        return bundle;
    }

    /// <summary>
    /// Reads the whole file on the calling thread; only bundle creation is asynchronous. The
    /// request is not registered in mAssetList.
    /// </summary>
    public AssetBundleCreateRequest LoadBundleAsync(string name)
    {
        byte[] data = null;
        string bundlePath = Application.persistentDataPath + "/" + name + ".unity3d";
        data = File.ReadAllBytes(bundlePath);

        AssetBundleCreateRequest bundle = AssetBundle.CreateFromMemory(data);
        
        return bundle;
    }

    /// <summary>
    /// Opens persistentDataPath/name.unity3d, so "Resource/UI/a" opens ".../Resource/UI/a.unity3d".
    /// It returns null in debug mode, which makes every bundle lookup fall back to Resources.
    /// </summary>
    public AssetBundle LoadBundle(string name)
    {
        if (CFG.DebugMode)
        {
            return null;
        }

        if (mAssetList.ContainsKey(name))
        {
            mAssetList[name].Remove = false;
            return mAssetList[name].Bundle;
        }
        
        string bundlePath = Application.persistentDataPath + "/" + name + ".unity3d";
        AssetBundle bundle = null;
        // XML bundles are read fully into memory and built at once, while other bundles open
        // directly from the file; ReadAllBytes throws if the file is missing.
        if (name.Contains("Resource/XML"))
        {
            byte[] data = File.ReadAllBytes(bundlePath);
            bundle = AssetBundle.CreateFromMemoryImmediate(data);
 
        }
        else
        {
            bundle = AssetBundle.CreateFromFile(bundlePath);
        }
        // A null bundle is registered as well, so later calls with this name return null without
        // trying the file again.
        AddAssetRef(name, bundle);
        return bundle;
    }

    /// <summary>
    /// Follows the depands chain from a bundle name until it reaches an entry with no entry or an
    /// empty depands field. It opens only that last bundle and loads all its assets: for A → B → C,
    /// only C is opened.
    /// </summary>
    private void LoadDepandsAsset(string path)
    {
        DataProperty.Data d = mAssetDepands.Get(path);
        if (d == null || d.GetString("depands") == string.Empty)
        {
            path = "Resource/" + path;
            UnityEngine.AssetBundle bundle = LoadBundle(path);
            bundle.LoadAll();
        }
        else
        {
            LoadDepandsAsset(d.GetString("depands"));
        }
    }
    /// <summary>
    /// Returns the last '/' segment: "UI/Icon/Sword" gives "Sword", a path without '/' comes back
    /// unchanged, and "XML/Server/" gives an empty string.
    /// </summary>
    public string GetResLastPath(string path)
    {
        string[] vs = path.Split('/');
        string name = string.Empty;
        if (vs.Length > 1)
        {
            name = vs[vs.Length - 1];
        }
        else
        {
            name = path;
        }
        return name;
    }
    /// <summary>
    /// Returns the bundle name mapped to path after loading its dependency, or an empty string when
    /// the path is not in mAllResDict.
    /// </summary>
    public string GetAssetPath(string path)
    {
        string[] vs = path.Split('/');
        string name = string.Empty;
        if (vs.Length > 1)
        {
            name = vs[vs.Length - 1];
        }
        else
        {
            name = path;
        }

        string bundlename = null;
        if (mAllResDict.TryGetValue(path, out bundlename))
        {
            DataProperty.Data d = mAssetDepands.Get(bundlename);
            if (d != null)
            {
                var depandsPath = d.GetString("depands");
                LoadDepandsAsset(depandsPath);
            }
            return bundlename;
        }
        else
        {
            return string.Empty;
        }
    }
    public UnityEngine.Object ResLoadByBundle(AssetBundle bundle, string path, Type type)
    {
        return bundle.Load(path, type);
    }
    public AssetBundleRequest ResLoadAsync(AssetBundle bundle, string path, Type type)
    {
        AssetBundleRequest req = bundle.LoadAsync(path, type);
        return req;
    }
    /// <summary>
    /// Adds the "Resource/" prefix; the caller owns the created bundle, since it never enters
    /// mAssetList.
    /// </summary>
    public AssetBundleCreateRequest ResLoadAssetAsync(string path)
    {
        AssetBundleCreateRequest async = LoadBundleAsync("Resource/" + path);
        return async;
    }

    /// <summary>
    /// Opens every .unity3d file under the three base folders, addressing each one as folder plus
    /// file name without extension. UnloadAsset skips these names, so they stay open.
    /// </summary>
    public void loadBaseAssetBundle()
    {
        string[] pathstr = { "Resource/Shader", "Resource/PcBase", "Resource/Sound" };
        for (int i = 0; i < pathstr.Length; i++)
        {
            if (Directory.Exists(Application.persistentDataPath + "/" + pathstr[i]))
            {
                string[] files = Directory.GetFiles(Application.persistentDataPath + "/" + pathstr[i], "*.unity3d", SearchOption.AllDirectories);
                for (int j = 0; j < files.Length; j++)
                {                    
                    LoadBundle(pathstr[i] + "/" + Path.GetFileNameWithoutExtension(files[j]));
                }
            }
        }
        if (File.Exists("Resource/Resource/UI/uid009438334e9f8797e9dfd0dbcf54e0d"))
        {
            LoadBundle("Resource/UI/uid009438334e9f8797e9dfd0dbcf54e0d");
        }

    }

    /// <summary>
    /// Clears only the object caches; bundles in mAssetList stay open. Unity is then asked to free
    /// assets nothing references.
    /// </summary>
    public void UnLoadRes()
    {
        mRefData.Clear();
        mRefAssetData.Clear();
        mRefDatas.Clear();
        mRefAssetDatas.Clear();
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// If the name is already registered, the existing entry is kept and the new bundle is not
    /// recorded.
    /// </summary>
    public void AddAssetRef(string assetName, AssetBundle bundle)
    {
        Asset editorBoundle = new Asset();
        editorBoundle.Bundle = bundle;
        editorBoundle.Remove = false;
        if (!mAssetList.ContainsKey(assetName))
        {
            mAssetList.Add(assetName, editorBoundle);
        }
    }

    /// <summary>
    /// Closes every open bundle except animation, base-folder and the two fixed UI bundles.
    /// Unload(false) leaves objects already loaded from them in memory. Entries whose Bundle is
    /// null stay in mAssetList.
    /// </summary>
    public void UnloadAsset()
    {
        List<string> del = new List<string>();
        // Keys are collected first because removing from a Dictionary while enumerating it throws.
        foreach (string str in mAssetList.Keys)
        {
            if (str.Contains("_anim"))
            {
                continue;
            }
            if (str.Contains("PcBase/"))
            {
                continue;
            }
            if (str.Contains("Sound/"))
            {
                continue;
            }
            if (str.Contains("Shader/"))
            {
                continue;
            }
            if (str.Contains("Resource/UI/uid009438334e9f8797e9dfd0dbcf54e0d"))
            {
                continue;
            }
            if (str.Contains("Resource/UI/icon02ef5e8e8b0791c10c1f2268e340f230"))
            {
                continue;
            }
            del.Add(str);
        }
        foreach (string key in del)
        {
            if (mAssetList[key].Bundle != null)
            {
                mAssetList[key].Bundle.Unload(false);
                mAssetList[key].Bundle = null;
                mAssetList.Remove(key);
            }
        }
        Resources.UnloadUnusedAssets();
        Singleton<CharacterManager>.inst.ClearAsyncInfo();
        GC.Collect();
    }
}
