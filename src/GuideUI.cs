// The launcher's own screen (before the game's UI is loaded): a status line,
// the download progress and a message box with yes/no buttons, built under "UI Root".
using System;
using UnityEngine;

/// <summary>
/// Every public Show/Set method calls CreateBackPanel first, so any of them can be the first call
/// and the widget tree is built only once.
/// </summary>
public class GuideUI : MonoBehaviour
{
    GameObject mRoot;
    UILabel mInfo;
    UILabel mProgress;
    UILabel mVersion;
    GameObject mBox;
    UILabel mBoxTitle;
    UILabel mBoxText;
    UILabel mBoxYes;
    UILabel mBoxNo;
    /// <summary>
    /// These are the callbacks of the box now on screen. Each ShowMBox call replaces both, so only
    /// the latest box's answers are ever called.
    /// </summary>
    Action mYes;
    Action mNo;

    public void CreateBackPanel()
    {
        // mRoot marks the tree as built. Without this return, each call would add another GuideUI
        // object with fresh labels.
        if (mRoot != null) return;
        GameObject uiRoot = GameObject.Find("UI Root");
        // When no object named UI Root exists in the scene, the tree hangs under this component's
        // own transform.
        mRoot = Child(uiRoot != null ? uiRoot.transform : transform, "GuideUI");
        mInfo = Label(mRoot.transform, "Label_Info");
        mProgress = Label(mRoot.transform, "Label_Progress");
        mVersion = Label(mRoot.transform, "Label_Version");
        mBox = Child(mRoot.transform, "MessageBox");
        mBoxTitle = Label(mBox.transform, "Label_Title");
        mBoxText = Label(mBox.transform, "Label_Message");
        mBoxYes = Label(mBox.transform, "Button_Yes");
        mBoxNo = Label(mBox.transform, "Button_No");
        // The delegates read mYes and mNo when the button is clicked, not when it is registered,
        // so they always call what the latest ShowMBox stored.
        UIEventListener.Get(mBoxYes.gameObject).onClick = delegate(GameObject go) { Answer(mYes); };
        UIEventListener.Get(mBoxNo.gameObject).onClick = delegate(GameObject go) { Answer(mNo); };
        mBox.SetActive(false);
    }

    static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    static UILabel Label(Transform parent, string name)
    {
        return Child(parent, name).AddComponent<UILabel>();
    }

    void Answer(Action action)
    {
        // The box is hidden before the callback runs, so a callback that opens another box with
        // ShowMBox leaves that new box visible.
        mBox.SetActive(false);
        if (action != null) action();
    }

    public void ShowInfo(string info)
    {
        CreateBackPanel();
        mInfo.text = info;
    }

    // type 2 asks (yes/no), 3 and 4 report an error (retry/quit); both buttons call back.
    public void ShowMBox(int type, string message, Action yes, Action no, string title)
    {
        CreateBackPanel();
        mYes = yes;
        mNo = no;
        mBoxTitle.text = title;
        mBoxText.text = message;
        // Every type other than 2 gets Retry and Quit, not only types 3 and 4.
        mBoxYes.text = Config.GetUdpateLangage(type == 2 ? "Yes" : "Retry");
        mBoxNo.text = Config.GetUdpateLangage(type == 2 ? "No" : "Quit");
        mBox.SetActive(true);
    }

    public void ShowProgress(int step, int done, int total)
    {
        CreateBackPanel();
        // The percentage is an integer and truncated: done 7 of total 9 gives 700 / 9 = 77%. A
        // total of zero or less clears the label instead of dividing by zero.
        mProgress.text = total > 0 ? (done * 100 / total) + "%" : string.Empty;
    }

    public void ShowDecompressProgress(int index, int total)
    {
        // Unpacking progress shows on the same label as download progress, as index out of total.
        ShowProgress(2, index, total);
    }

    public void SetVersion(string local, string remote)
    {
        CreateBackPanel();
        mVersion.text = local + " -> " + remote;
    }

    public void OnCompleted(int step)
    {
        CreateBackPanel();
        // The label is set to 100% whatever step is passed.
        mProgress.text = "100%";
    }

    void OnDestroy()
    {
        // The tree may hang under UI Root rather than under this object, so it has to be destroyed
        // here or it would outlive this component.
        if (mRoot != null) Destroy(mRoot);
    }
}
