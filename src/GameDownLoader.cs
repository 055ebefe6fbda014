/*
 * Downloads a list of asset bundles one at a time on a Unity coroutine, checks each against its
 * recorded MD5, writes it under the persistent data path and hands it to two background threads.
 * AddTaskQueue starts Run. Run reports progress and errors through the caller's delegates and
 * pauses on a failure until RetryTask is called. A decompression thread LZ4-expands each written
 * file in place and feeds a second thread. That second thread re-hashes the file and records it in
 * the local resource list, which is saved as localRes.xml. The coroutine and the threads share the
 * two queues under locks, and the threads stop once isDownloadComplete is set and their queues
 * drain, which IsDecompressComplete reports.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

public class GameDownLoader : MonoBehaviour
{
    public delegate void OnTaskCompleted();
    /// <summary>
    /// uLoad and uTotal are bytes in WWW mode and finished and total file counts in Stream mode.
    /// </summary>
    public delegate void OnTaskProgress(int uLoad, int uTotal);
    /// <summary>
    /// Receives the VersionAssetData of the entry that failed.
    /// </summary>
    public delegate void OnTaskError(System.Object oTask);
    private OnTaskCompleted monTaskCompleted;
    private OnTaskProgress monTaskProgress;
    private OnTaskError monTaskError;

    public enum Type
    {
        WWW,
        Stream,
    }

    private Type mType = Type.WWW;
    /// <summary>
    /// Pending entries; the head is removed when its download starts. While this is non-null,
    /// AddTaskQueue refuses another list until Clear sets it back to null.
    /// </summary>
    private List<VersionAssetData> mTaskQueue = null;
    private bool mbError = false;
    /// <summary>
    /// Set on a download or write failure; while it is true, Run only yields each frame.
    /// </summary>
    private bool mbPause = false;
    private bool mbQuit = false;
    /// <summary>
    /// The failed download kept for RetryTask; only network errors set it, not hash or write
    /// failures.
    /// </summary>
    private DowloadNode mErrorNode = null;
    /// <summary>
    /// Bytes of finished downloads; mLoadingTempSize holds the estimated bytes of the download in
    /// flight.
    /// </summary>
    private int miLoadedSize = 0;
    private int miLoadingSize = 0;
    private int mLoadingTempSize = 0;
    private int miTotalSize = 0;
    private int mIndex = 0;
    /// <summary>
    /// File count, used only for Stream-mode progress.
    /// </summary>
    private int mTotalCnt = 0;
    private string mstrResoureRootPath = string.Empty;
    /// <summary>
    /// Records of verified files keyed by Config.GetAssetName; the MD5 thread fills it and
    /// WriteLocalRes saves it to localResFile.
    /// </summary>
    private Dictionary<string, VersionAssetData> localResVersion = null;
    /// <summary>
    /// Null when the thread is not running. Each thread nulls its own field on exit, and the MD5
    /// thread and IsDecompressComplete read these fields for that reason.
    /// </summary>
    private Thread mDecompressThread;
    private Thread mGetMD5Thread;
    private string localResFile;
    /// <summary>
    /// Set by Run when the queue is empty in WWW mode. Both threads exit only after this is true,
    /// and ClearThreadState resets it.
    /// </summary>
    private bool isDownloadComplete;
    private string curResVersion;

    /// <summary>
    /// Written files awaiting decompression. Run enqueues and the decompression thread dequeues,
    /// both while holding a lock on this queue.
    /// </summary>
    private Queue<DecompressStruct> mDecompressQuene = new Queue<DecompressStruct>();

    /// <summary>
    /// Decompressed files awaiting the hash check, handed from the decompression thread to the MD5
    /// thread.
    /// </summary>
    private Queue<DecompressStruct> mGetFileMD5Quene = new Queue<DecompressStruct>();

    public class DowloadNode
    {
        public VersionAssetData vaData;
        public WWW www;
    }

    /// <summary>
    /// Carries a written file's local path, its source URL for logging and its version record
    /// between the two threads.
    /// </summary>
    private struct DecompressStruct
    {
        public string path;
        public string url;
        public VersionAssetData vaData;

        public DecompressStruct(string _path, string _url, VersionAssetData _vaData)
        {
            path = _path;
            url = _url;
            vaData = _vaData;
        }
    }

    /// <summary>
    /// Returns false for a null list or while another list is still held; otherwise it stores the
    /// callbacks, totals the sizes and starts Run. miTotalSize is added to rather than reset, so it
    /// starts from zero only after Clear; sizes 100, 200 and 300 make it 600. The list is not
    /// copied and is drained in place.
    /// </summary>
    public bool AddTaskQueue(Type type, List<VersionAssetData> taskQueue, string strRootPath, OnTaskCompleted onTaskCompleted, OnTaskProgress onTaskProgress, OnTaskError onTaskError)
    {
        if (taskQueue == null) return false;
        if (mTaskQueue != null) return false;
        mType = type;
        mTaskQueue = taskQueue;
        mstrResoureRootPath = strRootPath;
        monTaskCompleted = onTaskCompleted;
        monTaskProgress = onTaskProgress;
        monTaskError = onTaskError;

        miLoadedSize = 0;
        mIndex = 0;

        int ncount = mTaskQueue.Count;
        if (type == Type.WWW)
        {
            for (int i = 0; i < ncount; i++)
            {
                miTotalSize += mTaskQueue[i].Size;
            }
        }
        else
        {
            mTotalCnt = ncount;
        }

        StartCoroutine(Run());
        return true;
    }

    /// <summary>
    /// Accepts the bytes if their MD5 matches either Md5 or DeCompressMd5, so both packed and
    /// already unpacked files pass.
    /// </summary>
    bool CheckDataValid(VersionAssetData data, byte[] bytes)
    {
        string strmd5 = AssetFileUtils.GetMd5(bytes);
        if (data.Md5 != strmd5 && data.DeCompressMd5 != strmd5)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Resets the task state so AddTaskQueue accepts a new list. It does not stop Run, and it
    /// leaves the threads, isDownloadComplete and mIndex untouched.
    /// </summary>
    public void Clear()
    {
        mbQuit = false;
        mbError = false;
        miLoadingSize = 0;
        miLoadedSize = 0;
        mLoadingTempSize = 0;
        miTotalSize = 0;
        mTotalCnt = 0;
        mstrResoureRootPath = string.Empty;
        mbPause = false;
        mErrorNode = null;
        mTaskQueue = null;
        monTaskCompleted = null;
        monTaskProgress = null;
        monTaskError = null;
    }

    /// <summary>
    /// Local destination under the persistent path, built from the entry's path and ID with the
    /// .unity3d extension.
    /// </summary>
    string GetAssetBundleAssetPath(string id, string path)
    {
        string strpath = Config.GetPersistentPath() + "/" + path + "/" + id + ".unity3d";
        strpath.ToLower();
        strpath.Replace(" ", string.Empty);
        return strpath;
    }

    /// <summary>
    /// Resolves the persistent root and the target to full paths. It returns true only if the
    /// target lies inside the root, with a separator directly after the root. An empty root is
    /// taken as the current directory, and a Path whose '..' segments leave the root returns false.
    /// </summary>
    bool IsUnderPersistentPath(string strPath)
    {
        string strRoot = Config.GetPersistentPath();
        string strFullRoot = Path.GetFullPath(string.IsNullOrEmpty(strRoot) ? "." : strRoot).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        string strFull = Path.GetFullPath(strPath);
        return strFull.StartsWith(strFullRoot + Path.DirectorySeparatorChar, System.StringComparison.Ordinal)
            || strFull.StartsWith(strFullRoot + Path.AltDirectorySeparatorChar, System.StringComparison.Ordinal);
    }

    /// <summary>
    /// Remote source: the root path given to AddTaskQueue, then the entry's path and ID.
    /// </summary>
    string GetAssetPath(string id, string path)
    {
        string strpath = this.mstrResoureRootPath + "/" + path + "/" + id + ".unity3d";
        strpath.ToLower();
        strpath.Replace(" ", string.Empty);
        return strpath;
    }

    string getHttpReqPlus()
    {
        string strUrl = string.Empty;
        if (mType == Type.WWW)
        {
            strUrl = "http://";
        }
        return strUrl;
    }

    /// <summary>
    /// Bytes reported as loaded: finished downloads plus the estimate for the current one. Example:
    /// after a finished 100-byte file, with a 200-byte file at 40%, this returns 100 + 80 = 180.
    /// </summary>
    public int GetLoadSize()
    {
        return miLoadingSize + miLoadedSize + mLoadingTempSize;
    }

    public void OnDestroy()
    {
    }

    /// <summary>
    /// Puts the failed entry back at the head of the queue and clears pause and error, so Run
    /// fetches it again on its next pass. It does nothing while mErrorNode is null, which is the
    /// case after a write failure or StopTask.
    /// </summary>
    public void RetryTask()
    {
        if (mErrorNode != null)
        {
            DowloadNode pErrNode = mErrorNode;
            pErrNode.www.Dispose();
            mTaskQueue.Insert(0, pErrNode.vaData);
            mErrorNode = null;
            mbPause = false;
            mbError = false;
        }
    }

    public void Start()
    {
    }

    /// <summary>
    /// Makes Run leave its loop after its current step. Queued entries and the threads are left as
    /// they are.
    /// </summary>
    public void StopTask()
    {
        mErrorNode = null;
        mbQuit = true;
    }

    /// <summary>
    /// Each pass takes one entry, downloads it, validates and writes it, then waits 0.05 s. With an
    /// empty queue the loop keeps running until StopTask and fires the completion callback once.
    /// </summary>
    IEnumerator Run()
    {
        // Starts from the saved local resource list so that the MD5 thread adds to existing
        // records; a missing list becomes an empty dictionary.
        localResVersion = AssetFileUtils.GetLocalRes();
        if (localResVersion == null)
        {
            localResVersion = new Dictionary<string, VersionAssetData>();
        }
        while (mbQuit == false)
        {
            if (mbPause == false)
            {
                mLoadingTempSize = 0;
                VersionAssetData vaData = null;
                DowloadNode pNode = null;
                if (mTaskQueue != null && mTaskQueue.Count > 0)
                {
                    // The entry leaves the queue before its download starts; after a network error
                    // it survives only through mErrorNode.
                    vaData = mTaskQueue[0];
                    mTaskQueue.RemoveAt(0);
                    pNode = new DowloadNode();
                    pNode.vaData = vaData;
                    if (mType == Type.WWW)
                    {
                        string strRes;
                        // With a version set, every 'Resource' in the path becomes 'Resource_'
                        // plus the version, for the URL only. For example, Resource/UI with
                        // version 3 is fetched from Resource_3/UI but still saved under
                        // Resource/UI.
                        if (!string.IsNullOrEmpty(curResVersion))
                        {
                            strRes = getHttpReqPlus() + GetAssetPath(vaData.ID, vaData.Path.Replace("Resource", "Resource_" + curResVersion));
                        }
                        else
                        {
                            strRes = getHttpReqPlus() + GetAssetPath(vaData.ID, vaData.Path);
                        }
                        pNode.www = new WWW(strRes);
                        // Polls once per frame, estimating the partial size as the request
                        // progress times the entry's recorded Size.
                        while (!pNode.www.isDone)
                        {
                            mLoadingTempSize = (int)(pNode.www.progress * pNode.vaData.Size);
                            monTaskProgress(GetLoadSize(), miTotalSize);
                            yield return 1;
                        }
                    }
                    else
                    {
                        string strRes = getHttpReqPlus() + GetAssetPath(vaData.ID, vaData.Path);
                        pNode.www = new WWW(strRes);
                        // Stream mode just waits for the request to finish, so no partial progress
                        // is reported.
                        yield return pNode.www;
                    }

                    if (pNode.www.isDone)
                    {
                        if (string.IsNullOrEmpty(pNode.www.error))
                        {
                            mLoadingTempSize = 0;
                            // Counted as loaded even if the hash check below fails, so byte
                            // progress can still reach the total.
                            miLoadedSize += pNode.vaData.Size;
                            if (CheckDataValid(pNode.vaData, pNode.www.bytes))
                            {
                                string strAssetBundlePath = GetAssetBundleAssetPath(pNode.vaData.ID, pNode.vaData.Path);
                                // 创建文件
                                bool success = IsUnderPersistentPath(strAssetBundlePath) && AssetFileUtils.WriteLocalAsset(strAssetBundlePath, pNode.www.bytes);
                                // A target outside the persistent path counts as a write failure.
                                // Either case pauses the loop and reports the error without
                                // setting mErrorNode.
                                if (!success)
                                {
                                    Debug.Log("GameDownload WriteAsset Error " + pNode.www.url);
                                    mbPause = true;
                                    if (monTaskError != null)
                                    {
                                        monTaskError(pNode.vaData);
                                    }
                                }
                                else
                                {
                                    // Files under Resource/XML/ are kept as downloaded; all others
                                    // go to the decompression thread.
                                    if (!strAssetBundlePath.Contains("Resource/XML/"))
                                    {
                                        // The thread is started on first use and nulls this field
                                        // when it exits, so a later file starts a fresh thread.
                                        if(mDecompressThread == null)
                                        {
                                            localResFile = Config.GetPersistentPath() + "/localRes.xml";
                                            mDecompressThread = new Thread(new ThreadStart(DecompressFile));
                                            mDecompressThread.Priority = System.Threading.ThreadPriority.AboveNormal;
                                            mDecompressThread.Start();
                                        }
                                        lock (mDecompressQuene)
                                        {
                                            mDecompressQuene.Enqueue(new DecompressStruct(strAssetBundlePath, pNode.www.url, pNode.vaData));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A hash mismatch is only logged: nothing is written and the loop
                                // moves on to the next entry.
                                Debug.LogError("GameDownload CheckMd5 Error " + pNode.www.url);
                            }
                            // Counts finished entries, including hash failures, for Stream-mode
                            // progress.
                            ++mIndex;
                        }
                        else
                        {
                            // A network error pauses the loop and keeps the node for RetryTask.
                            Debug.LogError("GameDownload Error " + pNode.www.error + " " + pNode.www.url);
                            mbPause = true;
                            mErrorNode = pNode;
                            if (monTaskError != null)
                            {
                                monTaskError(pNode.vaData);
                            }
                        }

                        // Every finished request is disposed here, after its bytes have been
                        // written or rejected.
                        pNode.www.Dispose();
                        if (monTaskProgress != null)
                        {
                            if (mType == Type.WWW)
                            {
                                monTaskProgress(GetLoadSize(), miTotalSize);
                            }
                            else if (mType == Type.Stream)
                            {
                                monTaskProgress(mIndex, mTotalCnt);
                            }
                        }
                    }
                }
                else
                {
                    // Reached on every pass while the queue is empty; nulling the callback makes
                    // completion fire only once.
                    if (monTaskCompleted != null)
                    {
                        monTaskCompleted();
                        monTaskCompleted = null;
                        monTaskProgress = null;
                    }
                    // Only WWW mode signals the threads that no more files are coming.
                    if (mType == Type.WWW)
                    {
                        isDownloadComplete = true;
                    }
                }
                yield return new WaitForSeconds(0.05f);
            }
            else
            {
                yield return null;
            }
        }
        System.GC.Collect();
    }

    /// <summary>
    /// Takes one written file at a time, LZ4-decompresses it to path.temp, replaces the original
    /// with the result and passes the entry to the MD5 thread. It sleeps 10 ms when idle and exits
    /// only when its queue is empty and isDownloadComplete is set.
    /// </summary>
    void DecompressFile()
    {
        while (true)
        {
            DecompressStruct ds = new DecompressStruct();
            bool bHasItem = false;
            lock (mDecompressQuene)
            {
                if (mDecompressQuene.Count > 0)
                {
                    ds = mDecompressQuene.Dequeue();
                    bHasItem = true;
                }
            }
            if (bHasItem)
            {
                string path = ds.path;
                LZ4Util.DecompressFile(path, path + ".temp");
                File.Delete(path);
                File.Move(path + ".temp", path);

                lock (mGetFileMD5Quene)
                {
                    mGetFileMD5Quene.Enqueue(ds);
                }

                // The MD5 thread is started on first use, in the same way as this one.
                if (mGetMD5Thread == null)
                {
                    mGetMD5Thread = new Thread(new ThreadStart(GetFileMD5));
                    mGetMD5Thread.Priority = System.Threading.ThreadPriority.AboveNormal;
                    mGetMD5Thread.Start();
                }
            }
            else
            {
                if (isDownloadComplete)
                {
                    mDecompressThread = null;
                    break;
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }
    }

    /// <summary>
    /// Hashes each decompressed file and compares the result with DeCompressMd5. A mismatch deletes
    /// the file; a match replaces any record with the same asset name in localResVersion.
    /// </summary>
    void GetFileMD5()
    {
        while (true)
        {
            DecompressStruct ds = new DecompressStruct();
            bool bHasItem = false;
            lock (mGetFileMD5Quene)
            {
                if (mGetFileMD5Quene.Count > 0)
                {
                    ds = mGetFileMD5Quene.Dequeue();
                    bHasItem = true;
                }
            }
            if (bHasItem)
            {
                string path = ds.path;
                FileStream fs = new FileStream(path, FileMode.Open);
                if (fs != null)
                {
                    string md5 = AssetFileUtils.GetMd5(fs);
                    fs.Close();
                    fs = null;
                    if (md5 != ds.vaData.DeCompressMd5)
                    {
                        File.Delete(path);
                        Debug.LogError("GameDownload Decompress CheckMd5 Error " + ds.url);
                    }
                    else
                    {
                        string strid = Config.GetAssetName(ds.vaData.ID, ds.vaData.Path);
                        if (localResVersion.ContainsKey(strid))
                        {
                            localResVersion.Remove(strid);
                        }
                        localResVersion.Add(strid, ds.vaData);
                    }
                }
                // Saves whenever the remaining queue length is a multiple of 10, including 0. With
                // 20 files pending, it saves after the queue drops to 10 and again at 0.
                if (mGetFileMD5Quene.Count % 10 == 0)
                {
                    WriteLocalRes();
                }
            }
            else
            {
                // Waits for the decompression thread to exit first, since that thread may still
                // enqueue files; then it writes the final list and drops it.
                if (isDownloadComplete && mDecompressThread == null)
                {
                    WriteLocalRes();
                    localResVersion.Clear();
                    localResVersion = null;
                    Thread.Sleep(20);
                    mGetMD5Thread = null;
                    break;
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }
    }

    /// <summary>
    /// True once downloads are done and both threads have exited. Stream mode never sets
    /// isDownloadComplete, so in that mode this stays false.
    /// </summary>
    public bool IsDecompressComplete()
    {
        if (isDownloadComplete && mDecompressThread == null && mGetMD5Thread == null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resets the completion flag so the threads of a new run do not exit early.
    /// </summary>
    public void ClearThreadState()
    {
        isDownloadComplete = false;
    }

    /// <summary>
    /// Rewrites localResFile as a Resources element with one Resource line per record. Nothing is
    /// written when the list is null or empty.
    /// </summary>
    void WriteLocalRes()
    {
        if (localResVersion != null && localResVersion.Count > 0)
        {
            var keys = localResVersion.Keys.GetEnumerator();
            System.Text.StringBuilder nSB = new System.Text.StringBuilder(string.Empty);
            while (keys.MoveNext())
            {
                string guid = keys.Current;
                VersionAssetData data = localResVersion[guid];
                if (data != null)
                {
                    nSB.AppendLine(string.Format("\t<Resource ID=\"{0}\" Path=\"{1}\" Size=\"{2}\" Md5=\"{3}\" DecompressMd5=\"{4}\" />", data.ID, data.Path, data.Size.ToString(), data.Md5, data.DeCompressMd5));
                }
            }
            if (nSB.Length > 0)
            {
                if (File.Exists(localResFile))
                {
                    File.Delete(localResFile);
                }
                FileStream fs = new FileStream(localResFile, FileMode.Create);
                if (fs != null)
                {
                    var writer = new StreamWriter(fs);
                    if (writer != null)
                    {
                        writer.WriteLine("<Resources>");
                        writer.Write(nSB.ToString());
                        writer.WriteLine("</Resources>");
                        writer.Flush();
                        writer.Close();
                    }
                    fs.Close();
                    fs = null;
                }
            }
        }
    }

    /// <summary>
    /// Affects only entries that Run fetches after this call; see the Resource_ rewrite in Run.
    /// </summary>
    public void SetCurResVersion(string version)
    {
        curResVersion = version;
    }
}
