/*
 * Brings the local asset bundles in line with a remote resource list before the Title scene loads.
 * RunUpdaterResource reads the saved list (Res.xml) if there is one, and UpdateNewRes then runs
 * CompareWithRVL. CompareWithRVL sorts entries into files to delete, bundled streaming files to
 * copy, and files to download, using hash checks. Downloads go to a GameDownLoader. When it
 * reports decompression complete, Update starts UpdateStreamRes, which queues the copies.
 * OnMoveAssetCompleted saves the new list, starts preloading and loads Title; the dictionaries and
 * lists are shared state, and mRemoteResList is only filled by ParseRemoteResList.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;


/// <summary>
/// Needs a GuideUI on the same GameObject: Start fetches it once and most callbacks use muiGuide
/// without a null check.
/// </summary>
public class GameUpdater : MonoBehaviour 
{
    /// <summary>
    /// Signature of the callback PreLoadRes invokes after it has started preloading and marked the
    /// UI complete.
    /// </summary>
    private delegate void PreloadCallBack();

    // 文件名
    public const string RVL = "ResVersion.xml";

    /// <summary>
    /// Added lazily to this GameObject by OnYesDownLoadAssets or UpdateStreamRes and reused for
    /// both the download queue and the streaming-copy queue.
    /// </summary>
    private GameDownLoader mdownloader = null;
    /// <summary>
    /// Used by RunUpdaterResource to read the saved Res.xml; Start reuses an existing component or
    /// adds one.
    /// </summary>
    private GameLoader mGameLoader = null;

    private int miHaveDownSize = 0;
    private GuideUI muiGuide = null; 

    /// <summary>
    /// Filled by CompareWithRVL with remote entries whose file under the persistent path is missing
    /// or fails the hash check.
    /// </summary>
    private List<VersionAssetData> mDownloadResList = null;
    /// <summary>
    /// Filled by CompareWithRVL with streaming-asset entries that match the remote hash and are
    /// absent from the saved list; they are copied rather than downloaded.
    /// </summary>
    private List<VersionAssetData> mMoveResList = null;

    public Dictionary<string, VersionAssetData> mPersistResList = new Dictionary<string, VersionAssetData>();               // 資源記載v本槎
    public Dictionary<string, VersionAssetData> mStreamAssetResList = new Dictionary<string, VersionAssetData>();           // 包内asset目录资源版本
    public Dictionary<string, VersionAssetData> mRemoteResList = new Dictionary<string, VersionAssetData>();                // 服掌髟床L槎

    /// <summary>
    /// Read from Config in Start and replaced by mstrDestVersion in OnMoveAssetCompleted.
    /// </summary>
    private string mstrLocalVersion = string.Empty;             // r前本地版本
    public string mstrDestVersion = string.Empty;               // K面的版本
    /// <summary>
    /// Version attribute of the remote list's root element, captured in ParseRemoteResList and
    /// handed to the downloader.
    /// </summary>
    private string resVersion;

    // 根Y源版本M行M新 
    private void Update()
    {
        // Polled every frame; once the downloader reports decompression complete, its thread state
        // is cleared and the streaming-copy step starts.
        if ( null != mdownloader && mdownloader.IsDecompressComplete() )
        {
            // 释放线程
            if( mdownloader != null )
            {
                mdownloader.ClearThreadState();
            }
            // 更新流目录资源
            StartCoroutine( UpdateStreamRes() );

        }

    }


    #region own
    // 比^版本
    private bool CompareVersion( string strSourceVersion, string strDestVersion )
    {
        // Returns true when the source version is lower than or equal to the destination, e.g.
        // "1.2.0" vs "1.10.0" is true because System.Version compares each part as a number. An
        // empty destination gives false, an empty source gives true, and malformed strings make
        // System.Version throw here.
        if (string.IsNullOrEmpty(strDestVersion))
        {
            return false;
        }

        if (string.IsNullOrEmpty(strSourceVersion))
        {
            return true;
        }

        System.Version clientVer = new System.Version(strSourceVersion);
        System.Version serverVer = new System.Version(strDestVersion);

        return clientVer <= serverVer;
    }

    // x除
    private void DeleteAsset(string strPath)
    {
        // Delete failures are swallowed so that one file that cannot be removed does not stop
        // DeleteLowVersionRes.
        try
        {
            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }
        }
        catch (System.Exception)
        {
        }
    }
    private string GetAssetBundlePath(string id,string path)
    {
        string strAssetBundlePath = Config.GetAssetBundleRootPath();

        // Example: path "ui" and id "main" give "<asset bundle root>/ui/main.unity3d".
        string strPath = strAssetBundlePath + "/" + path + "/" + id + ".unity3d";
        strPath.ToLower();
        strPath.Replace(" ", string.Empty);

        return strPath;
    }

    // 返回需要下d的大小
    private float GetDownLoadResSize()
    {
        // Sums every entry's Size and divides by 1024, e.g. sizes 3072 and 1024 give 4.0, which
        // UpdateNewRes labels as kb. mDownloadResList must already be built.
        float fSize = 0;

        int iIndex = 0;
        int iCount = mDownloadResList.Count;

        while (iIndex < iCount)
        {
            fSize += mDownloadResList[iIndex].Size;
            iIndex++;
        }

        fSize = fSize / (1024f);

        return fSize;
    }

    //判断版本是否核对
    public bool IsVerifyVersion(string strRemoteVersion)
    {
        if (string.IsNullOrEmpty(mstrLocalVersion))
        {
            return false;
        }

        if (string.IsNullOrEmpty(strRemoteVersion))
        {
            return false;
        }

        // Exact string match, so "1.0" and "1.0.0" do not verify.
        return strRemoteVersion.Equals(mstrLocalVersion);
    }
    public void ParseRemoteResList(string str)
    {
        mRemoteResList.Clear();
        // With no match, Groups[1].Value is an empty string, so resVersion becomes empty instead
        // of null.
        Match m = Regex.Match(str, "<Resources Version=\"(.*?)\">");
        resVersion = m.Groups[1].Value;
        mRemoteResList = Config.ParserResVersionList(str);
        // Remote entries are dropped unless their bundle path resolves inside the persistent path.
        RemoveEntriesOutside(mRemoteResList, Config.GetPersistentPath());

    }

    // 资源路径须位于根目录之内
    private static bool StaysInside(string root, string relativePath)
    {
        try
        {
            // An empty root means the current directory; trailing separators are trimmed so the
            // prefix test below appends exactly one.
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(root) ? "." : root)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // GetFullPath resolves ".." segments, e.g. root "/data/p" with "a/../../x/b.unity3d"
            // becomes "/data/x/b.unity3d", which fails the prefix test.
            string full = Path.GetFullPath(baseDir + "/" + relativePath);
            // Ordinal, case-sensitive prefix check; a path that resolves to the root itself fails
            // because it lacks the trailing separator.
            return full.StartsWith(baseDir + Path.DirectorySeparatorChar, System.StringComparison.Ordinal);
        }
        catch (System.Exception)
        {
            // Paths that GetFullPath rejects count as outside.
            return false;
        }
    }

    private static void RemoveEntriesOutside(Dictionary<string, VersionAssetData> list, string root)
    {
        if (list == null)
        {
            return;
        }

        // Keys are gathered first because removing from a dictionary while enumerating it throws.
        List<string> outside = new List<string>();
        foreach (KeyValuePair<string, VersionAssetData> pair in list)
        {
            // Entries with a null value are kept; the tested path has the same shape as the bundle
            // paths in CompareWithRVL.
            if (pair.Value != null && !StaysInside(root, pair.Value.Path + "/" + pair.Value.ID + ".unity3d"))
            {
                outside.Add(pair.Key);
            }
        }

        foreach (string key in outside)
        {
            list.Remove(key);
        }
    }
    #endregion

    #region button delegate
    void OnErrorQuit()
    {
        SDKUtil.inst.Release();
        Application.Quit();
    }
    void OnGameGuideQuit()
    {
        SDKUtil.inst.Release();
        Application.Quit();
    }
    void OnGameGuideRetry()
    {
        RunGameGuide();
    }
    void OnInstallVerQuit()
    {
        SDKUtil.inst.Release();
        Application.Quit();
    }
    void OnInstallVerRetry()
    {
        // Opens the configured install location if one is set, otherwise releases the SDK and
        // quits.
        string strURL = Config.GetUpdaterConfig("InstallPath", "Value");

        if (!string.IsNullOrEmpty(strURL))
        {
            Application.OpenURL(strURL);
        }
        else
        {
            SDKUtil.inst.Release();
            Application.Quit();
        }
        
    }
    void OnNoDownLoadAssets()
    {
        SDKUtil.inst.Release();
        Application.Quit();
    }

    void OnMoveAssetCompleted()
    {
        if (mdownloader != null)
        {
            mdownloader.StopTask();
        }

        // After this assignment both fields share one dictionary, so WriteLocalRVL writes the
        // remote entries. It must run before the Clear below, which empties that shared
        // dictionary.
        mPersistResList = mRemoteResList;
        mstrLocalVersion = mstrDestVersion;
        WriteLocalRVL();
        mPersistResList.Clear();
        muiGuide.ShowInfo(Config.GetUdpateLangage("Decompress"));
        StartCoroutine(PreLoadRes(OnPreloadResComplete));
    }
 
    // DownLoad Complete
    void OnDownloadCompleted()
    {
        // With a downloader, the copy step is left to Update once decompression finishes; without
        // one, nothing was ever queued, so the copy step starts here.
        if (mdownloader != null)
        {
            mdownloader.StopTask();
            muiGuide.ShowInfo(Config.GetUdpateLangage("CheckDecompress"));
        }
        else
        {
            muiGuide.ShowInfo(Config.GetUdpateLangage("CheckDecompress"));
            StartCoroutine(UpdateStreamRes());
        }

    }

    IEnumerator PreLoadRes(PreloadCallBack cb)
    {
        yield return new WaitForSeconds(0.1f);
        // Resource data is initialised before the Title preload starts and before the callback
        // runs.
        ResManager.inst.InitResData();
        PreloadManager.Inst.StartPreload("Title");
        muiGuide.ShowInfo(Config.GetUdpateLangage("Ready"));
        muiGuide.OnCompleted(1);

        if (cb != null)
        {
            cb();
        }
    }

    void OnPreloadResComplete()
    {
        RunGameGuide();
    }

    // DownLoad RES error
    void OnUpdateDestError(WWW www)
    {
        muiGuide.ShowMBox(3, Config.GetUdpateLangage("UpdateDestError"), OnUpdateResourceRetry, OnErrorQuit, string.Empty);
    }


    // DownLoad RES Version Data
    void OnUpdateDestLoaded(WWW www)
    {
        if (string.IsNullOrEmpty(www.text))
        {
            muiGuide.ShowMBox(3, Config.GetUdpateLangage("UpdateDestLoaded"), OnUpdateResourceRetry, OnErrorQuit, string.Empty);
            return;
        }

        // Clear empties the old dictionary object before the field is pointed at the newly parsed
        // one.
        mPersistResList.Clear();
        mPersistResList = Config.ParserResVersionList(www.text);
        // Saved entries are kept only if their bundle path resolves inside both the persistent
        // path and the asset bundle root.
        RemoveEntriesOutside(mPersistResList, Config.GetPersistentPath());
        RemoveEntriesOutside(mPersistResList, Config.GetAssetBundleRootPath());

        // The source root must be set before UpdateNewRes, because OnYesDownLoadAssets passes it
        // to the download queue.
        Config.SetSourceRootPath(Config.GetUpdaterAddress("ResAddr").strIPAddress);

        StartCoroutine(UpdateNewRes());
    }

    // DownLoad File Error
    void OnUpdateError(object ob)
    {
        VersionAssetData item = ob as VersionAssetData;
        // mdownloader is set whenever a queue has been added, which is the only source of this
        // callback; the box appears only for a VersionAssetData payload.
        mdownloader.StopTask();

        if (item != null)
        {
            muiGuide.ShowMBox(3, Config.GetUdpateLangage("DownloadFileError"), OnUpdateResourceRetry,
                OnErrorQuit,
                string.Empty);
        }
    }

    // 下d回{
    void OnUpdateProgress(int iLoadSize, int iTotalSize)    // @示的朗下d的大小，下d的
    {
        // Example: with miHaveDownSize 500, a report of 200 of 1000 shows as 700 of 1500.
        muiGuide.ShowProgress(1, iLoadSize + miHaveDownSize, iTotalSize + miHaveDownSize);
    }

    void OnMoveProgress(int index, int total)
    {
        muiGuide.ShowDecompressProgress(index, total);
    }

    // Retry Again
    public void OnUpdateResourceRetry()
    {
        RunUpdaterResource();
    }

    void OnUpdateSourceError(WWW www)
    {
        // A first source failure retries through RunUpdaterResource2; only OnUpdateSourceError2
        // shows the error box.
        RunUpdaterResource2();
    }

    void OnUpdateSourceError2(WWW www)
    {
        muiGuide.ShowMBox(3, Config.GetUdpateLangage("UpdateSourceError"), OnUpdateResourceRetry,
                OnErrorQuit,
                string.Empty);
    }


    // Load Server Res Version
    void OnUpdateSourceLoaded(WWW www)
    {
        if(string.IsNullOrEmpty(www.text))
        {
            muiGuide.ShowMBox(3, Config.GetUdpateLangage("UpdateSourceError"), OnUpdateResourceRetry,
                OnErrorQuit,
                string.Empty);
            return;
        }

        StartCoroutine(UpdateNewRes());
    }

    /// <summary>
    /// Leaves the failed write as it is and carries on.
    /// </summary>
    void OnWriteFileIngore()
    {
    } 

    void OnWriteFileQuit()
    {
        SDKUtil.inst.Release();
        Application.Quit();
    }

    // 重ql地volR文件
    void OnWriteFileRetry()
    {
        WriteLocalRVL();
    }


    // YES, 要下_
    void OnYesDownLoadAssets()
    {
        if (mdownloader == null)
        {
            mdownloader = gameObject.AddComponent<GameDownLoader>();
        }

        if (null != mdownloader)
        {
            mdownloader.Clear();
            muiGuide.SetVersion(mstrLocalVersion, mstrDestVersion);
            // resVersion comes from ParseRemoteResList; it stays null if that was never called.
            mdownloader.SetCurResVersion(resVersion);
            mdownloader.AddTaskQueue(
                GameDownLoader.Type.WWW, 
                mDownloadResList, 
                Config.GetSourceRootPath(),
                OnDownloadCompleted, 
                OnUpdateProgress, 
                OnUpdateError);
        }
        else
        {
            muiGuide.ShowMBox(3, Config.GetUdpateLangage("ResDownloadError"), OnUpdateResourceRetry, OnErrorQuit, string.Empty);
        }
    }
    #endregion

    void RunGameGuide()
    {
        Application.LoadLevelAsync( "Title" );
    }

    // M行o硎c的本地和txt的文件比^，取得需要下d的文件列表
    public void RunUpdaterResource()
    {
        muiGuide.ShowInfo(Config.GetUdpateLangage("CheckResUpdate"));
        // Res.xml is looked up under the persistent path; when it is missing, the saved list stays
        // as it is and every remote entry is checked against disk.
        string strDestPath = Config.GetPersistentPath() + "/Res.xml";

        if (File.Exists(strDestPath))
        {
            string strURL = strDestPath;
            mGameLoader.AddLoadTask(strURL, OnUpdateDestLoaded, OnUpdateDestError);
        }
        else
        {
            Config.SetSourceRootPath(Config.GetUpdaterAddress("ResAddr").strIPAddress);
            StartCoroutine(UpdateNewRes());
        }
    }

    public void RunUpdaterResource2()
    {
 
         muiGuide.ShowInfo(Config.GetUdpateLangage("CheckResUpdate"));
         string strDestPath = Config.GetPersistentPath() + "/Res.xml";
         if (File.Exists(strDestPath))
         {
             string strURL = strDestPath;
             mGameLoader.AddLoadTask(strURL, OnUpdateDestLoaded, OnUpdateDestError);
         }
         else
         {
             Config.SetSourceRootPath(Config.GetUpdaterAddress("ResAddr").strIPAddress);
             StartCoroutine(UpdateNewRes());
         }
    }

    void Start()
    {
        muiGuide = gameObject.GetComponent<GuideUI>();

        // The local version is read once here and only changes when the copy step completes.
        mstrLocalVersion = Config.GetLocalVersion();

        mGameLoader = GetComponent<GameLoader>();
        if( mGameLoader == null)
        {
            mGameLoader = gameObject.AddComponent<GameLoader>();
        }
    }

    #region 更新策略
    /**
        更新策略
		1、比^原有版本文件a和新版本文件，判端是否放在stream中，也是比^版本，不霖r的版本文件，如果stream版本文件版本比新的要小，那也不M行
		   移。

        2、列出重新增加的新版本文件列表，包含有在stream的文件r，移到persist中，或者是c2（依然需要用www讀取的）B接，取得共用文件n`

        3、比^列表K面，列出有下c目原有的n`的文件（前提是n`存在的），如果n`存在，比^Md5值，如果存在不好，t加到下d列表中

        q行下d的文件，但求 stream的文件也是通^移方式M行的，因檫@些文件也是首先用www加d方式
    */
    #endregion
    void WriteLocalRVL()
    {
        // Writes Res.xml under the asset bundle root; FileMode.Create replaces any existing file.
        if ( mPersistResList != null )
        {

            // Save Data
            try
            {
                string strPersistent = Config.GetAssetBundleRootPath();

                if (!Directory.Exists(strPersistent))
                {
                    Directory.CreateDirectory(strPersistent);
                }

                FileStream fs = new FileStream(strPersistent + "/Res.xml", FileMode.Create);
                if (null != fs)
                {
                    StreamWriter sw = new StreamWriter(fs);
                    if (null != sw)
                    {
                        string strVersion = string.Format("<Resources>");
                        sw.WriteLine(strVersion);

                        foreach (VersionAssetData item in mPersistResList.Values)
                        {
                            // Each entry becomes one line, e.g. <Resource ID="main" Path="ui"
                            // Size="4096" Md5="..." DecompressMd5="..." />.
                            strVersion = string.Format("\t<Resource ID=\"{0}\" Path=\"{1}\" Size=\"{2}\" Md5=\"{3}\" DecompressMd5=\"{4}\" />",
                                item.ID,
                                item.Path,
                                item.Size.ToString(),
                                item.Md5,
                                item.DeCompressMd5);
                            sw.WriteLine(strVersion);

                        }

                        strVersion = string.Format("</Resources>");
                        sw.WriteLine(strVersion);
                        sw.Flush();
                        sw.Close();
                    }

                    fs.Close();
                }



            }
            catch (System.Exception)
            {
                // The retry button restarts the whole check through RunUpdaterResource rather than
                // repeating only the write.
                muiGuide.ShowMBox(4, Config.GetUdpateLangage("LocalWriteError"), OnUpdateResourceRetry, OnErrorQuit, string.Empty);
            }

        }
    }


    IEnumerator CompareWithRVL()
    {

        string strPersistentDataPath = Config.GetPersistentPath();

        List<string> delList = new List<string>();
        List<string> existList = new List<string>();
        List<string> needDeCompressList = new List<string>();

        // Bundled resource list; when it holds a key, its DeCompressMd5 is used instead of hashing
        // the file on disk.
        Dictionary<string, VersionAssetData> streamList = AssetFileUtils.GetLocalRes();

        #region 比^服掌髟础本地版本，得出需要更新的新资源文件列表
        if (mPersistResList != null && mPersistResList.Count>0)
        {
            // Phase one checks each saved entry: it is deleted if the remote list no longer has
            // it, if its file is missing, or if its hash differs; otherwise its ID is kept.
            foreach (string key in mPersistResList.Keys)
            {
                if (!mRemoteResList.ContainsKey(key))
                {
                    delList.Add(key);
                }
                else
                {
                    VersionAssetData localitem = mRemoteResList[key];
                    // The path is built from the remote entry, so a moved Path is checked at its
                    // new location.
                    string strBundlePath = strPersistentDataPath + "/" + localitem.Path + "/" + localitem.ID + ".unity3d";
                    if (File.Exists(strBundlePath))
                    {
                        FileStream fs = new FileStream(strBundlePath, FileMode.Open);
                        if (null != fs)
                        {
                            string md5 =null;
                            if (streamList != null && streamList.ContainsKey(key))
                                md5 = streamList[key].DeCompressMd5;
                            else
                                md5 = AssetFileUtils.GetMd5(fs);

                            // xq解碣元的Asset和strWWWa行cy，如果不相等t更新下d，否theignore
                            if ((localitem.Path.Contains("Resource/XML") && md5 != localitem.Md5) ||
                                (!localitem.Path.Contains("Resource/XML") && md5 != localitem.DeCompressMd5))
                            {
                                delList.Add(key);
                            }
                            else
                            {
                                existList.Add(localitem.ID);
                            }

                            fs.Close();
                        }

                    }
                    else
                    {
                        delList.Add(key);
                    }
                }

                // One entry per frame, so long lists do not stall a single frame.
                yield return 0;
            }

            // Deletion is started, not awaited: DeleteLowVersionRes yields before removing
            // anything. Keys are collected in delList because removing them inside this foreach
            // would throw.
            StartCoroutine(DeleteLowVersionRes(delList));
            yield return 0;
        }

        #endregion

        #region 移用文件到persist中
        mMoveResList = new List<VersionAssetData>();
        if (mStreamAssetResList != null && mStreamAssetResList.Count > 0)
        {
            foreach (string key in mStreamAssetResList.Keys)
            {
                // Only entries the remote list has and the saved list lacks are copied from the
                // streaming assets.
                if (mRemoteResList.ContainsKey(key) && !mPersistResList.ContainsKey(key))
                {
                    VersionAssetData localitem = mStreamAssetResList[key];

                    // A match on either hash is enough; the empty-string guard stops two missing
                    // DeCompressMd5 values from counting as a match.
                    if (localitem.Md5 == mRemoteResList[key].Md5 || (localitem.DeCompressMd5 == mRemoteResList[key].DeCompressMd5 && localitem.DeCompressMd5 != string.Empty))
                    {
                        mMoveResList.Add(localitem);
                        existList.Add(localitem.ID);       // Asset，我是用File Copy
                    }
                }
                yield return 0;
            }

        }
        #endregion

        #region 取得需要下d的Assets列表

        mDownloadResList = new List<VersionAssetData>();

        if (mRemoteResList != null && mRemoteResList.Count > 0)
        {
            foreach (string key in mRemoteResList.Keys)
            {
                VersionAssetData item = mRemoteResList[key];

                // Skipping is by ID, not key, so an ID kept in phase one or two skips every remote
                // entry with that ID.
                if (existList.Contains(item.ID))
                {
                    continue;
                }

                string strBundlePath = strPersistentDataPath + "/" + item.Path + "/" + item.ID + ".unity3d";
                
                // An entry is queued for download if its file is absent on disk. Entries
                // whose file already exists are queued only if its hash differs.
                if (!File.Exists(strBundlePath))
                {
                    mDownloadResList.Add(item);
                }
                else
                {
                    string md5 = null;
                    using (FileStream fs = new FileStream(strBundlePath, FileMode.Open))
                    {
                        md5 = AssetFileUtils.GetMd5(fs);
                    }
                    if ((item.Path.Contains("Resource/XML") && md5 != item.Md5) ||
                        (!item.Path.Contains("Resource/XML") && md5 != item.DeCompressMd5))
                    {
                        mDownloadResList.Add(item);
                    }
                }

                yield return 0;
            }
        }
        #endregion
    }


    IEnumerator DeleteLowVersionRes(List<string> list)
    {

        // Yields first, so removals happen on a later frame than the CompareWithRVL code that
        // started it.
        yield return null;
        string strBundlePath = string.Empty;
        string strName = string.Empty;

        if (list != null && list.Count > 0)
        {
            int iCount = list.Count;
            for (int i = 0; i < iCount; i++)
            {
                strName = list[i];
                // Each key must still be in mPersistResList, or the indexer throws; the file is
                // deleted under the asset bundle root.
                strBundlePath = GetAssetBundlePath(mPersistResList[strName].ID, mPersistResList[strName].Path);
                #region delete  file and update calback data
                DeleteAsset(strBundlePath);
                mPersistResList.Remove(strName);
                #endregion
            }
        }

    }


    IEnumerator UpdateStreamRes()
    {
        yield return null;
        muiGuide.ShowInfo(Config.GetUdpateLangage("Decompress"));

        // With nothing to copy, completion runs at once and the new list is still saved.
        if (mMoveResList != null && mMoveResList.Count > 0)
        {
            if (mdownloader == null)
            {
                mdownloader = gameObject.AddComponent<GameDownLoader>();
            }

            if (null != mdownloader)
            {
                mdownloader.Clear();
                mdownloader.AddTaskQueue(GameDownLoader.Type.Stream, mMoveResList,
                            Config.GetStreamRootPath(),
                             OnMoveAssetCompleted, OnMoveProgress, OnUpdateError);
            }
            else
            {
                muiGuide.ShowMBox(3, Config.GetUdpateLangage("ResMoveError"), OnUpdateResourceRetry, OnErrorQuit, string.Empty);
            }

        }
        else
        {
            OnMoveAssetCompleted();
        }
    }

    IEnumerator UpdateNewRes()
    {
        // Waits until all three lists are built before deciding whether to download.
        yield return StartCoroutine(CompareWithRVL());

        if (mDownloadResList != null && mDownloadResList.Count > 0)
        {
            float downloadSize = GetDownLoadResSize();
            Debug.Log(string.Format("download size {0} count {1}", downloadSize, mDownloadResList.Count));

            // The size is in kb: 8 downloads without asking, 15 prompts "15.00kb", and 30720
            // exceeds 20000 so it becomes 30.00MB.
            if (downloadSize > 10.00)
            {
                string strLang = string.Format(Config.GetUdpateLangage("DownloadRes"), GetDownLoadResSize().ToString("f2") + "kb");
                if (downloadSize > 20000f)
                {
                    downloadSize /= 1024f;
                    strLang = string.Format(Config.GetUdpateLangage("DownloadRes"), downloadSize.ToString("f2") + "MB");
                }
                muiGuide.ShowMBox(2, strLang, OnYesDownLoadAssets, OnNoDownLoadAssets, Config.GetUdpateLangage("DownloadTitle"));
            }
            else
            {
                OnYesDownLoadAssets();
            }
        }
        else
        {
            // With nothing to download, this goes straight to the completion path, which starts
            // the copy step.
            OnDownloadCompleted();
        }
    }


}
