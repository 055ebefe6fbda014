/*
 * Shows a full-screen loading panel with a random background picture, a tip text and decorative
 * effects, and animates a simulated percentage until the caller marks the load as done. Init or
 * InitParseRes must run before the panel opens, because OnOpen mounts the tip, the progress label
 * and the effects from the picture row stored in mData. OnUpdate advances the fill value every
 * frame. Once the value reaches 1, RemoveAsset unloads assets, hides the panel, restores the
 * Effect layer on the UI camera and fires OnFinish once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using System.Security.Cryptography;

public class Panel_Loading : IPanel {
    public delegate void FinishEvent(int id);
    #region parameter
    /// <summary>
    /// Minimum number of seconds between label refreshes in OnUpdate; the fill value itself still
    /// advances every frame.
    /// </summary>
    private float mDeltaTime = 0.06f;         
    /// <summary>
    /// Per-frame fill increments: the normal step applies below mSlowStart, the slow step between
    /// mSlowStart and mStopStart, and the fast step once IsEnd is set. With these defaults the bar
    /// reaches 90% after about 90 frames, then creeps on to 99% and waits there for IsEnd.
    /// </summary>
    private float mDeltaOffset = 0.01f;
    private float mDeltaFastOffset = 0.2f;
    private float mDeltaSlowOffset = 0.01f;
    private float mSlowStart = 0.9f;
    private float mStopStart = 0.99f;

    /// <summary>
    /// Effect instances created by MountEffect, destroyed in OnClose.
    /// </summary>
    List<GameObject> mMountList = new List<GameObject>();
    private UITexture myTexture;
    private UILabel mContent;
    private UILabel mProgress;                

    private float mLastTime = 0;
    private float mNextFillAmount;
    private float mDuring;

    private int mMapID = -1;
    private Data mData;

    private Transform mEffParent;
    private Transform mProgressParent;
    private Transform mTipParent;

    /// <summary>
    /// Set by the caller when loading has finished. OnUpdate then adds 0.2 per frame, so the bar
    /// reaches 1 within a few frames and starts RemoveAsset.
    /// </summary>
    public bool IsEnd = false;
    /// <summary>
    /// Stops RemoveAsset from being started more than once; OnOpen resets it.
    /// </summary>
    public bool RemoveAssetStart = false;
    /// <summary>
    /// Set by InitParseRes so that the next Init keeps the parse picture and only swaps the tip
    /// text; Init then clears it.
    /// </summary>
    private bool mIsParseRes = false;

    public FinishEvent OnFinish;
    #endregion

    #region Load
    /// <summary>
    /// True on the resource-parsing screen (map ID 99). There the percentage label is blanked and
    /// the content shows the parse counter instead.
    /// </summary>
    private bool IsParsingLoad
    {
        get
        {
            return mMapID == 99;
        }
    }

    /// <summary>
    /// Picks a loading picture and a tip for a map. Random.Range with int bounds excludes the upper
    /// bound, so the picture row is 1..8 (5..8 for map IDs above 900 in dungeon type 7), and a 4 is
    /// rerolled. The Effect layer is cleared from the second UI camera's culling mask so effects
    /// stay hidden during loading; RemoveAsset sets it again.
    /// </summary>
    public void Init(int mapID)
    {
        if (!mIsParseRes)
        {
            Data zone = DataListManager.inst.GetData("Zone", mapID);
            mMapID = mapID;
            int randomInt = 0;
            if (mapID > 900 && PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == 7)
            {
                do
                {
                    randomInt = UnityEngine.Random.Range(5, 9);
                } while (randomInt == 4);
            }
            else
            {
                do
                {
                    randomInt = UnityEngine.Random.Range(1, 9);
                } while (randomInt == 4);
            }

            mData = DataListManager.inst.GetData("Zone_LoadingPic", randomInt.ToString());
            Object source = Singleton<ResManager>.inst.ResLoad(mData.GetString("LoadingPicture"), typeof(Texture2D));
            myTexture.mainTexture = source as Texture2D;
            mContent.text = GetContent();
            PLAYER.EnterWorldMap = false;
        }
        else
        {
            mIsParseRes = false;
            mContent.text = TEXT.LABEL("EnterWorld");
        }

        int layer = LayerMask.NameToLayer("Effect");
        // Masking the layer with 0x1F keeps the shift within 0..31 before the bit is cleared.
        UICamera.list[1].camera.cullingMask &= ~(1 << (layer & 0x1F));
    }

    /// <summary>
    /// Prepares the resource-parsing screen with the fixed picture row 99 and a text built from
    /// ParseIndex and ParseTotal, which OnUpdate keeps refreshing while IsParsingLoad holds.
    /// </summary>
    public void InitParseRes()
    {
        mIsParseRes = true;
        mMapID = 99;
        mData = DataListManager.inst.GetData("Zone_LoadingPic", mMapID);
        Object source = Singleton<ResManager>.inst.ResLoad(mData.GetString("LoadingPicture"), typeof(Texture2D));
        myTexture.mainTexture = source as Texture2D;
        mContent.text = string.Format(TEXT.LABEL("ParsingRes"), Singleton<ResManager>.inst.ParseIndex, Singleton<ResManager>.inst.ParseTotal);
        int layer = LayerMask.NameToLayer("Effect");
        UICamera.list[1].camera.cullingMask &= ~(1 << (layer & 0x1F));
    }

    /// <summary>
    /// Picks one row of the LoadingText list, using a freshly seeded Random on each call.
    /// </summary>
    private string GetContent()
    {
        DataList dl = DataListManager.inst.GetDataList("LoadingText");
        System.Random rd = new System.Random(Panel_Loading.GetRandomSeed());
        int index = rd.Next(0, dl.Count - 1);
        Data data = dl.GetByIndex(index);
        return data.GetString("text");
    }

    /// <summary>
    /// Builds an Int32 seed from four cryptographically random bytes, so Random instances created
    /// close together in time still get different seeds.
    /// </summary>
    private static int GetRandomSeed()
    {
        byte[] bytes = new byte[4];
        RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        rng.GetBytes(bytes);
        return System.BitConverter.ToInt32(bytes, 0);
    }

    #endregion

    #region InitVisual
    /// <summary>
    /// Mounts the tip, the progress label and the effects from mData, so Init or InitParseRes must
    /// have set it first. Then resets the progress state and the start time.
    /// </summary>
    protected override void OnOpen()
    {
        EquipTip();
        EquipProgress();
        EquipEffect();
        mLastTime = 0;
        mNextFillAmount = 0;
        mProgress.text = "0%";
        mDuring = Time.time;
        IsEnd = false;
        RemoveAssetStart = false;

        // Moves the panel 200 units back along z unless it already sits at -200.
        if (transform.localPosition.z != -200)
        {
            transform.localPosition += new Vector3(0, 0, -200f);
        }
    }
    protected override void OnClose()
    {
        foreach (GameObject go in mMountList)
        {
            Destroy(go);
        }
    }

    /// <summary>
    /// Caches the labels, the texture and the mount-point transforms by child path, so these paths
    /// must exist under the panel.
    /// </summary>
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Loading>(this);
        mContent = transform.Find("Tip/Tip1/Des").GetComponent<UILabel>();
        mProgress = transform.Find("Progress/Pro1/Progress").GetComponent<UILabel>();
        myTexture = transform.FindChild("ResImg").GetComponent<UITexture>();
        mEffParent = transform.FindChild("Eff");
        mProgressParent = transform.FindChild("Progress");
        mTipParent = transform.FindChild("Tip");
        transform.localPosition += new Vector3(0, 0, -200f);
    }
    #endregion

    #region UIControl
    /// <summary>
    /// Advances the fill every frame but refreshes the labels at most once every mDeltaTime
    /// seconds. Example: at 0.95 with IsEnd false, each frame adds 0.01 until 0.99, and then the
    /// value stops. Once IsEnd is set each frame adds 0.2, the value is clamped to 1 at the next
    /// refresh, and RemoveAsset starts.
    /// </summary>
    protected override void OnUpdate()
    {
        if (IsEnd)
        {
            mNextFillAmount += mDeltaFastOffset;
        }
        else if (mNextFillAmount < mStopStart)
        {
            if (mNextFillAmount < mSlowStart)
            {
                mNextFillAmount += mDeltaOffset;
            }
            else
            {
                mNextFillAmount += mDeltaSlowOffset;
            }
        }
        if ((Time.time - mLastTime) > mDeltaTime)
        {
            if (mNextFillAmount >= 1)
            {
                mNextFillAmount = 1;
            }
            if (IsParsingLoad)
            {
                mProgress.text = string.Empty;
                if (mIsParseRes)
                {
                    mContent.text = string.Format(TEXT.LABEL("ParsingRes"), Singleton<ResManager>.inst.ParseIndex, Singleton<ResManager>.inst.ParseTotal);
                }
            }
            else
            {
                mProgress.text = (int)(mNextFillAmount * 100) + "%";
            }
            mLastTime = Time.time;
        }

        // RemoveAsset sets RemoveAssetStart in its first step, so later frames do not start it
        // again.
        if (mNextFillAmount >= 1 && false == RemoveAssetStart)
        {
            StartCoroutine(RemoveAsset());
        }
    }

    /// <summary>
    /// Unloads assets and waits one second. It then fades the UI in, restores the Effect layer on
    /// the UI camera, hides the panel, and calls OnFinish once with the current actor id before
    /// clearing it.
    /// </summary>
    private IEnumerator RemoveAsset()
    {
        RemoveAssetStart = true;
        Singleton<ResManager>.inst.UnloadAsset();
        yield return new WaitForSeconds(1);
        UI.FadeIn();
        int layer = LayerMask.NameToLayer("Effect");
        UICamera.list[1].camera.cullingMask |= 1 << (layer & 0x1F);
        SetVisible(false, false); this.gameObject.SetActive(false);

        if (OnFinish != null)
        {
            OnFinish(PLAYER.CurrentActorInfo.id);
            OnFinish = null;
        }
    }
    #endregion

    #region Equip

    /// <summary>
    /// Each entry Eff1..EffN (N = EffCount) holds "index:path"; the prefab at path is mounted under
    /// the child named Eff plus the index. Empty entries are skipped.
    /// </summary>
    private void EquipEffect()
    {
        for (int i = 0; i < mData.GetInt("EffCount"); i++)
        {
            int index = -1;
            string path;
            string key = mData.GetString("Eff" + (i + 1));
            if (key != string.Empty)
            {
                GetEffect(key, out index, out path);
                MountEffect(mEffParent.FindChild("Eff" + index), path);
            }
        }
    }

    /// <summary>
    /// ProMount and TipMount pick which ProN or TipN slot the progress label and the tip label are
    /// moved under.
    /// </summary>
    private void EquipProgress()
    {
        int index = mData.GetInt("ProMount");
        MountProgress(index);
    }

    private void EquipTip()
    {
        int index = mData.GetInt("TipMount");
        MountTip(index);
    }
    #endregion

    #region Mount
    /// <summary>
    /// Reparents the tip label under the chosen slot and places it at the slot's origin.
    /// </summary>
    private void MountTip(int index)
    {
        Transform tip = mTipParent.FindChild("Tip" + index);
        mContent.transform.parent = tip;
        mContent.transform.localPosition = Vector3.zero;
    }

    private void MountProgress(int index)
    {
        Transform progress = mProgressParent.FindChild("Pro" + index);
        mProgress.transform.parent = progress;
        mProgress.transform.localPosition = Vector3.zero;
    }

    private void MountEffect(Transform tran, string path)
    {
        GameObject go = GameObject.Instantiate(Singleton<ResManager>.inst.ResLoad(path, typeof(GameObject))) as GameObject;
        go.transform.parent = tran;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1, 1, 1);
        mMountList.Add(go);
    }

    /// <summary>
    /// Splits an entry at the colon; for example "2:abc" gives index 2 and path "abc".
    /// </summary>
    private void GetEffect(string str, out int index, out string path)
    {
        index = -1;
        path = string.Empty;
        string[] arr = str.Split(':');
        if (arr.Length > 0)
        {
            index = System.Int32.Parse(arr[0]);
            path = arr[1];
        }
    }
    #endregion
}
