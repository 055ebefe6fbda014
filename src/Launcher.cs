using System.Collections;
using UnityEngine;

internal class Launcher : MonoBehaviour
{
    private GuideUI mGuideUI;

    private WebStreamLoader mWebStreamLoader;

    private GameUpdater mGameUpdater;

    int maxRetryCount = 3;

    int serversRetry = 0;

    private void Start()
    {
        Application.runInBackground = true;
        Instance.ClearAll();
        SetRootPath();
        Init();
    }

    // 设置assets根目录
    void SetRootPath()
    {
        string streamSuffix = "File://";

        string streamRootWWW = "File://";
        string streamRootUpdate = Application.persistentDataPath;
        string streamRootStream = Application.dataPath + "/StreamingAssets";

#if UNITY_IPHONE
        streamSuffix = "";
        streamRootWWW = "";
        streamRootStream = Application.dataPath + "/Raw";
#elif UNITY_ANDROID
        streamRootWWW = "jar:File://";
        streamRootStream = Application.dataPath + "/!/assets";
#endif

        streamRootUpdate = Application.persistentDataPath;

        Config.SetStreamSuffix(streamRootWWW);

        Config.SetAssetBundleRootPath(streamRootUpdate);

        Config.SetStreamRootPath(streamRootStream);
    }

    // 启动log
    void RunLogSystem()
    {
        try
        {
            Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
            LogSystem.Init(Application.persistentDataPath + "/System.Log", false, false, 256);
        }
        catch (System.Exception e)
        {
            var args = new object[] { "RunLogSystem", e.ToString() };
            LogSystem.LogError(args);
        }
    }

    void DeleteCache()
    {
        string filePath = Application.persistentDataPath;
        filePath = filePath.Replace("/Documents", "/Library");
        filePath = "/private" + filePath;

        try
        {
            if (System.IO.Directory.Exists(filePath))
            {
                System.IO.DirectoryInfo folder = new System.IO.DirectoryInfo(filePath);
                System.IO.FileSystemInfo[] filePaths = folder.GetFileSystemInfos();

                Debug.Log("filePaths " + filePaths.Length);

                for (int i = 0; i < filePaths.Length; i++)
                {
                    string fileName = filePaths[i].FullName;

                    Debug.Log("sub dir name " + fileName);

                    if (fileName.Contains("Cookies"))
                    {
                        Debug.Log("contains Cookies");

                        string[] cookieFiles = System.IO.Directory.GetFiles(fileName);

                        for (int j = 0; j < cookieFiles.Length; j++)
                        {
                            Debug.Log("sub file name " + cookieFiles[j]);

                            System.IO.File.Delete(cookieFiles[j]);
                        }
                    }

                    if (fileName.Contains("Caches"))
                    {
                        Debug.Log("contains Caches ");

                        System.IO.DirectoryInfo cacheFolder = new System.IO.DirectoryInfo(fileName);
                        System.IO.FileSystemInfo[] cacheFile = cacheFolder.GetFileSystemInfos();

                        Debug.Log("cacheFile " + cacheFile.Length);

                        for (int j = 0; j < cacheFile.Length; j++)
                        {
                            Debug.Log("sub file name " + cacheFile[j].FullName);

                            if (cacheFile[j].FullName.Contains("com.norneren."))
                            {
                                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(cacheFile[j].FullName);

                                dir.Delete(true);
                            }
                        }

                        cacheFile = cacheFolder.GetFileSystemInfos();
                        Debug.Log("after remove " + cacheFile.Length);
                    }
                }
            }
            else
            {
                Debug.Log("Cant found dir " + filePath);
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("delete error " + e.ToString());
        }
    }

    void Init()
    {
        RunLogSystem();

        var args = new object[] { "system start" };
        LogSystem.Log(args);

        if (CFG.DebugMode)
        {
            Singleton<ResManager>.inst.InitResData();
            PreloadManager.Inst.StartPreload("Title");
            Application.LoadLevelAsync("Title");
            return;
        }
        InitUI();
        Singleton<SDKUtil>.inst.InitSDK(InitConfig);
        if (Singleton<SDKUtil>.inst.Channel == string.Empty)
        {
            InitConfig();
        }
    }

    private IEnumerator DelayConfig()
    {
        yield return new WaitForSeconds(0.5f);
        InitConfig();
    }

    private void InitUI()
    {
        if (mGuideUI == null)
        {
            mGuideUI = gameObject.AddComponent<GuideUI>();
            GameObject go = GameObject.Find("UI Root");
            go.AddComponent<ZooUIScale>();
        }

        if (mWebStreamLoader == null)
        {
            mWebStreamLoader = gameObject.AddComponent<WebStreamLoader>();
        }

        if (mGameUpdater == null)
        {
            mGameUpdater = gameObject.AddComponent<GameUpdater>();
        }

        // 本地服务器地址
        TextAsset updateAddress = Resources.Load("XML/Local/Address") as TextAsset;
        if (updateAddress != null)
        {
            Config.SetUpdaterAddress(updateAddress);
            Resources.UnloadAsset(updateAddress);
        }

        // 本地版本信息
        TextAsset versionFileData = Resources.Load("XML/Local/Version") as TextAsset;
        if (versionFileData != null)
        {
            Config.ParseLocalVersion(versionFileData.text);
            Resources.UnloadAsset(versionFileData);
        }

        // 本地资源信息
        TextAsset resFileData = Resources.Load("XML/Local/Res") as TextAsset;
        if (resFileData != null)
        {
            mGameUpdater.mStreamAssetResList = Config.ParserResVersionList(resFileData.text);
        }

        // 本地字符
        TextAsset wordsFileData = Resources.Load("XML/Local/Word") as TextAsset;
        if (wordsFileData != null)
        {
            Config.SetWordsInfo(wordsFileData.text);
        }

        // 初始化背景
        mGuideUI.CreateBackPanel();

        mGuideUI.ShowInfo(Config.GetUdpateLangage("InitGame"));
    }

    void InitConfig()
    {
        CurrentVersionHandler(string.Empty);
    }


    public void CurrentVersionHandler(string version)
    {
        Config.version = version;
        LoadGameConfigFile();
    }

    public void LoadGameConfigFile()
    {
        mGuideUI.ShowInfo(Config.GetUdpateLangage("LoadConfigInfo"));

        // 从网络上load配置包
        Config.GameAddress updateAddress = Config.GetUpdaterAddress("VersionAddr");
        string url = updateAddress.strIPAddress + "/Version.xml";

        WebStreamLoader loader = Instance.Get<WebStreamLoader>();
        loader.ReadStream(url, new WebStreamLoader.OnWebReqCallBack(OnVersionLoadCallback));
    }

    private void OnVersionLoadCallback(string strUrl, WebLoadStatus eLoadStatus, string strContent)
    {
        object[] args = new object[] { "StartGuide OnGameConfigLoadCallback" };
        LogSystem.Log(args);

        if (eLoadStatus != WebLoadStatus.WLS_SUCCESS)
        {
            mGuideUI.ShowMBox(
                3,
                Config.GetUdpateLangage("VersionError"),
                LoadGameConfigFile,
                OnErrorQuit,
                string.Empty
            );
        }
        else
        {
            Config.SetRemoteVersion(strContent);

            mGameUpdater.mstrDestVersion = Config.mstrVersionRemote;

            SetVerifyVersion();

            if (!Config.IsRemoteVersionCorrect())
            {
                mGuideUI.ShowMBox(3,
                    Config.GetUdpateLangage("RemoteVersionError"),
                    LoadGameConfigFile,
                    OnErrorQuit,
                    string.Empty
                );
            }
            else
            {
                CheckVersionUpdate();
            }
        }
    }

    private void CheckVersionUpdate()
    {
        mGuideUI.ShowInfo(Config.GetUdpateLangage("CheckVersionUpdate"));
        OnCheckVersionUpdate(true);
    }

    private void OnCheckVersionUpdate(bool isUpdate)
    {
        object[] args = new object[] { "OnCheckVersionUpdate  ", isUpdate };
        LogSystem.Log(args);

        StartGameGuide();
    }

    void targetEffectAnalysis()
    {
    }

    private void StartGameGuide()
    {
        targetEffectAnalysis();

        StartNetCheck();
    }
    
    private void StartNetCheck()
    {
        object[] args = new object[] { "StartGuide::StartNetCheck" };
        LogSystem.Log(args);
        if (NetworkReachability.NotReachable == Application.internetReachability)
        {
            args = new object[] { "StartGuide::StartNetCheck - NetworkReachability.NotReachable" };
            LogSystem.Log(args);

            mGuideUI.ShowMBox(
                3,
                Config.GetUdpateLangage("NetError"),
                StartNetCheck,
                StartQuit,
                string.Empty
            );
        }
        else
        {
            RunStartGuide();
        }
    }

    private void RunStartGuide()
    {
        object[] args = new object[] { "StartGuide::RunStartGuide" };
        LogSystem.Log(args);

        mGuideUI.ShowInfo(Config.GetUdpateLangage("UpdateConfigList"));

        RunDownLoadRemoteFiles();
    }

    private void RunDownLoadRemoteFiles()
    {
        LoadResourceFile();
        LoadServerConfigFile();
    }

    private void OnResLoadCallback(string strUrl, WebLoadStatus eLoadStatus, string strContent)
    {
        if (eLoadStatus != WebLoadStatus.WLS_SUCCESS)
        {
            mGuideUI.ShowMBox(
                3,
                Config.GetUdpateLangage("ResError"),
                LoadResourceFile,
                OnErrorQuit,
                string.Empty
            );
        }
        else
        {
            mGameUpdater.ParseRemoteResList(strContent);
            mGameUpdater.RunUpdaterResource();
        }
    }

    private void LoadServerFile()
    {
        ServerStateManager.GetInstance().RequestServerState();
        TimerManager.AddTimerRepeat("LoginServerStateData", 0.1f, ServerStateListner);
    }

    void SetVerifyVersion(bool res)
    {
        Config.mbVerifyVersion = res;
    }

    void SetVerifyVersion()
    {
        string strVersionAppend = Config.mstrVersionRemote;
        if (mGameUpdater != null)
        {
            Config.mbVerifyVersion = mGameUpdater.IsVerifyVersion(strVersionAppend);
        }
    }

    private void LoadResourceFile()
    {
        Config.GameAddress resUpdater = Config.GetUpdaterAddress("ResXMLAddr");
        if (resUpdater == null)
        {
            Debug.LogError("Res.xml address error!");
        }
        string strResXMLUrl = string.Empty;
        if (resUpdater != null)
        {
            strResXMLUrl = resUpdater.strDomainAddress;
        }
        strResXMLUrl += "/Res.xml";

        var args = new object[] { ToString(), strResXMLUrl };
        LogSystem.Log(args);

        WebStreamLoader loader = Instance.Get<WebStreamLoader>();
        loader.ReadStream(strResXMLUrl, new WebStreamLoader.OnWebReqCallBack(OnResLoadCallback));
    }

    private void LoadServerConfigFile()
    {
        Config.GameAddress serverXMLUpdater = Config.GetUpdaterAddress("ServerAddr");
        string strServerXMLUrl = string.Empty;
        if (serverXMLUpdater != null)
        {
            strServerXMLUrl = serverXMLUpdater.strDomainAddress;
        }
        strServerXMLUrl += "/Servers.xml";

        WebStreamLoader loader = Instance.Get<WebStreamLoader>();
        loader.ReadStream(strServerXMLUrl, new WebStreamLoader.OnWebReqCallBack(OnServerLoadCallback));
    }

    private void OnServerLoadCallback(string strUrl, WebLoadStatus eLoadStatus, string strContent)
    {
        if (eLoadStatus != WebLoadStatus.WLS_SUCCESS)
        {
            // 重试3次，还不行的话就使用本地数据
            if (serversRetry < maxRetryCount)
            {
                ++serversRetry;
                LoadServerConfigFile();
            }
            else
            {
                TextAsset serverFileData = Resources.Load("XML/Local/Servers") as TextAsset;
                if (serverFileData != null)
                {
                    Config.ParserServerList(serverFileData.text);
                }
            }
        }
        else
        {
            Config.ParserServerList(strContent);
        }
    }

    private void LoadNoticeFile()
    {
		Config.GameAddress noticeUpdater = Config.GetUpdaterAddress("Notice");
        string strNoticeUrl = string.Empty;
        if (noticeUpdater != null)
        {
            strNoticeUrl = noticeUpdater.strDomainAddress;
        }
        strNoticeUrl += "/Config/" + Config.strNoticeName;
    }
    

    private void ServerStateListner()
    {
    
    }
    

    private void StartQuit()
    {
        Singleton<SDKUtil>.inst.Release();
        Application.Quit();
    }

    private void OnErrorQuit()
    {
        Singleton<SDKUtil>.inst.Release();
        Application.Quit();
    }

    private void OnLoadFinish()
    {
    }
}
