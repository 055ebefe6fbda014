// A sub-window part of a panel, initialised once, then opened.
using UnityEngine;

public class WinItem : MonoBehaviour
{
    /// <summary>
    /// Set by the first Init, so OnInit runs only once per component, however often Init or Open is
    /// called.
    /// </summary>
    bool mInited = false;

    public void Init()
    {
        if (mInited) return;
        mInited = true;
        OnInit();
    }

    public void Open(params object[] args)
    {
        // Init comes first, so OnInit has run before the first OnOpen.
        Init();
        gameObject.SetActive(true);
        OnOpen(args);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    protected virtual void OnInit() { }
    protected virtual void OnOpen(params object[] args) { }
}
