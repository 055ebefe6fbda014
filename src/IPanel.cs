/*
 * Base for UI panels: Unity's Awake, Start, Update and OnDestroy calls are routed into virtual
 * hooks that subclasses override, and SetVisible drives showing and hiding. Showing moves the
 * panel to its stored show position and activates it, while hiding moves it to UI.HidePosition,
 * deactivates it and fires a one-shot close callback. After EnableFade, both directions run
 * through a FADE.State that Update advances each frame, so hiding and OnClose wait until the
 * fade-out completes. Static helpers take edge and corner points from an NGUI panel's clip region,
 * and the SetShowPosition_ variants use them to align the panel against the root panel.
 */
using UnityEngine;

public class IPanel : MonoBehaviour
{
    public Widget_MessageLine messageLine;

    protected Transform m_transform = null;

    /// <summary>
    /// Holds the requested state, so during a fade-out it is already false while the panel is still
    /// shown.
    /// </summary>
    bool m_isVisible = false;
    /// <summary>
    /// Starts true, so the first Update calls OnInvalidate once before the subclass's OnUpdate.
    /// </summary>
    bool m_isInvalidate = true;
    Vector2 m_ShowPosition = Vector2.zero;

    UIPanel m_panel = null;

    DataProperty.DataList mDisableJoyList = null;

    public bool isFinish = false;

    protected FADE.State m_fadeState = null;

    private void Awake()
    {
        // The UIPanel and transform are cached before OnAwake so subclass hooks and the position
        // helpers can use them.
        m_panel = gameObject.GetComponent<UIPanel>();
        m_transform = gameObject.transform;

        OnAwake();
    }
    /// <summary>
    /// Alpha is set to 0 so the first SetVisible(true) fades in from fully transparent; a repeat
    /// call reuses the existing state and only re-initialises its timings.
    /// </summary>
    protected void EnableFade(float fadeInTime = 0.2f, float fadeOutTime = 0.1f)
    {
        if (m_fadeState == null)
        {
            m_fadeState = new FADE.State();
        }
        m_panel.alpha = 0.0f;
        m_fadeState.Init( fadeInTime, fadeOutTime  );
    }

    void Start()
    {
        OnStart();
    }

    void OnDestroy()
    {
        UI.RemovePanel<IPanel>(this);
    }

    void Update()
    {
        // The fade advances before OnUpdate, so this frame's fade callbacks, including the final
        // hide, run before the subclass update.
        if (m_fadeState != null)
            m_fadeState.Process(Time.deltaTime);

        CheckValidate();
        OnUpdate();
    }

    void CheckValidate()
    {
        if (m_isInvalidate)
        {
            // OnInvalidate runs at most once per frame, however many times Invalidate was called
            // since the previous Update.
            OnInvalidate();

            m_isInvalidate = false;
        }
    }

    /// <summary>
    /// 패널 비지블 설정
    /// </summary>
    public void SetVisible(bool isVisible = true, bool isForced = false)
    {
        // A call that asks for the current state does nothing unless isForced is true, which
        // re-runs the open or close steps and restarts any fade.
        if (m_isVisible != isVisible || isForced == true)
        {
            m_isVisible = isVisible;

            if (m_isVisible == true)
            {
                SetHide(false);
                if (m_fadeState != null)
                {
                    m_fadeState.BeginFadeIn((float ratio) =>
                        {
                            m_panel.alpha = ratio;
                            OnFadeIn(ratio);
                        });
                }

                // Panels named in the "DisableJoy" list hide the joystick while open, and
                // EnableJoystick on close brings it back.
                if (CheckDisableJoystick(gameObject.name))
                {
                    HideJoystick();
                }

                OnOpen();
            }
            else
            {
                bool noFade = true;
                if (m_fadeState != null)
                {
                    noFade = false;
                    // With a fade, hiding, OnClose and the joystick restore wait for the callback
                    // where ratio reaches 1; until then the panel stays active while its alpha
                    // drops.
                    m_fadeState.BeginFadeOut((float ratio) =>
                        {
                            m_panel.alpha = 1.0f - ratio;
                            OnFadeOut(ratio);
                            if (ratio >= 1.0f)
                            {
                                SetHide(true);
                                OnClose();
                                EnableJoystick();
                            }
                        });
                }
                if (noFade)
                {
                    SetHide(true);
                    OnClose();
                    EnableJoystick();
                }
            }
        }
    }

    /// <summary>
    /// 패널이 보이나요?
    /// </summary>
    public bool IsVisible()
    {
        return m_isVisible;
    }

    /// <summary>
    /// 무효화를 설정한다.
    /// </summary>
    public void Invalidate()
    {
        m_isInvalidate = true;
    }

    protected UIPanel GetUIPanel()
    {
        return m_panel;
    }

    protected void SetHide(bool isHide)
    {
        if (isHide)
        {
            m_transform.localPosition = UI.HidePosition;
            gameObject.SetActive(false);

            // The callback is cleared after it runs, so it fires for one close only and must be
            // assigned again before the next one.
            if (null != OnCloseEvent)
            {
                OnCloseEvent();
                OnCloseEvent = null;
            }
        }
        else
        {
            m_transform.localPosition = m_ShowPosition;
            gameObject.SetActive(true);
        }
    }

    protected void SetShowPosition(Vector2 position)
    {
        m_ShowPosition = position;
    }

    protected void SetShowPosition_Top()
    {
        // Puts this panel's top edge on the root panel's top edge: a root clip with y 0 and height
        // 720 gives 360, a panel clip with y 0 and height 200 gives 100, so the show position is
        // (0, 260).
        m_ShowPosition = GetTop(UI.GetRootPanel()) - GetTop();
    }

    protected void SetShowPosition_TopRigth()
    {
        m_ShowPosition = GetTopRight(UI.GetRootPanel()) - GetTopRight();
    }

    protected void SetShowPosition_Bottom()
    {
        m_ShowPosition = GetBottom(UI.GetRootPanel()) - GetBottom();
    }

    protected void SetShowPosition_Left()
    {
        m_ShowPosition = GetLeft(UI.GetRootPanel()) - GetLeft();
    }

    protected void SetShowPosition_Right()
    {
        m_ShowPosition = GetRight(UI.GetRootPanel()) - GetRight();
    }

    protected void SetShowPosition_BottomRight()
    {
        m_ShowPosition = GetBottomRight(UI.GetRootPanel()) - GetBottomRight();
    }

    protected void SetShowPosition_BottomLeft()
    {
        m_ShowPosition = GetBottomLeft(UI.GetRootPanel()) - GetBottomLeft();
    }

    public Vector2 GetTopLeft()
    {
        return GetTopLeft(m_panel);
    }
    public Vector2 GetTopRight()
    {
        return GetTopRight(m_panel);
    }
    public Vector2 GetBottomLeft()
    {
        return GetBottomLeft(m_panel);
    }
    public Vector2 GetBottomRight()
    {
        return GetBottomRight(m_panel);
    }
    public Vector2 GetTop()
    {
        return GetTop(m_panel);
    }
    public Vector2 GetBottom()
    {
        return GetBottom(m_panel);
    }
    public Vector2 GetRight()
    {
        return GetRight(m_panel);
    }
    public Vector2 GetLeft()
    {
        return GetLeft(m_panel);
    }

    public static Vector2 GetTopLeft(UIPanel panel)
    {
        // GetLeft sets only x and GetTop only y, so their sum is the corner point.
        return GetLeft(panel) + GetTop(panel);
    }
    public static Vector2 GetTopRight(UIPanel panel)
    {
        return GetRight(panel) + GetTop(panel);
    }
    public static Vector2 GetBottomLeft(UIPanel panel)
    {
        return GetLeft(panel) + GetBottom(panel);
    }
    public static Vector2 GetBottomRight(UIPanel panel)
    {
        return GetRight(panel) + GetBottom(panel);
    }
    public static Vector2 GetLeft(UIPanel panel)
    {
        Vector2 position = Vector2.zero;
        if (null != panel)
        {
            // NGUI's finalClipRegion holds centre x, centre y, width and height, so a centre x of
            // 100 and width 400 give a left edge of -100; a null panel yields the origin.
            Vector4 region = panel.finalClipRegion;
            position.x = region.x - panel.finalClipRegion.z * 0.5f;
        }
        return position;
    }
    public static Vector2 GetRight(UIPanel panel)
    {
        Vector2 position = Vector2.zero;
        if (null != panel)
        {
            Vector4 region = panel.finalClipRegion;
            position.x = region.x + panel.finalClipRegion.z * 0.5f;
        }
        return position;
    }
    public static Vector2 GetTop(UIPanel panel)
    {
        Vector2 position = Vector2.zero;
        if (null != panel)
        {
            Vector4 region = panel.finalClipRegion;
            position.y = region.y + panel.finalClipRegion.w * 0.5f;
        }
        return position;
    }
    public static Vector2 GetBottom(UIPanel panel)
    {
        Vector2 position = Vector2.zero;
        if (null != panel)
        {
            Vector4 region = panel.finalClipRegion;
            position.y = region.y - panel.finalClipRegion.w * 0.5f;
        }
        return position;
    }

    public void ShowMessage(string message, bool useFadeIn)
    {
        messageLine.ShowMessage(message, useFadeIn);
    }

    public void ShowMessage_Delay(float time, string message, float showtime, string soundpath, string ico)
    {
        // Each call creates its own message line under this panel rather than using the
        // messageLine field.
        Widget_MessageLine newObj = UI.CreateObjectItem<Widget_MessageLine>(transform);
        newObj.OnInit();
        StartCoroutine(newObj.ShowMessage_Delay(time, message, showtime, soundpath, ico));
    }

    public void SetDepth(int depth)
    {
        transform.GetComponent<UIPanel>().depth = depth;

        OnSetDepth();
    }

    bool CheckDisableJoystick(string name)
    {
        bool bDisable = false;
        if (null == mDisableJoyList)
        {
            mDisableJoyList = DataProperty.DataListManager.inst.GetDataList("DisableJoy");
        }

        // The first row whose "ui" column equals the panel's GameObject name ends the search; a
        // match also turns off the effect on the player info panel before returning true.
        for (int i = 0; i < mDisableJoyList.Count; ++i)
        {
            DataProperty.Data data = mDisableJoyList.GetByIndex(i);
            if (data.GetString("ui") == name)
            {
                bDisable = true;
                Panel_PlayerInfoSimple panel_player = UI.GetPanel<Panel_PlayerInfoSimple>();
                panel_player.function.setEff(false);
                break;
            }
        }
        return bDisable;
    }

    void HideJoystick()
    {
        PLAYER.DisableJoystick(false);
    }
    void EnableJoystick()
    {
        // The joystick comes back only when UI reports idle mode and it is currently disabled, and
        // never in the "CreateCharacter" scene.
        if (UI.CheckIdleMode() && PLAYER.Joystick.enable == false)
        {
            if (Application.loadedLevelName != "CreateCharacter")
            {
                Panel_Joystick panel_joy = UI.GetPanel<Panel_Joystick>();
                panel_joy.SetVisible(true);
                panel_joy.Enable = true;

                if (Singleton<MapManager>.inst.PVPType == 0 && !PLAYER.IsInDungeonMode())
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().function.setEff(true);
                }
            }
        }
    }

    public virtual void OnButtonClose()
    {
        SetVisible(false);
    }

    protected virtual void OnAwake() { }
    protected virtual void OnStart() { }
    protected virtual void OnOpen() { }
    protected virtual void OnClose() { }
    protected virtual void OnFadeIn(float ratio) { }
    protected virtual void OnFadeOut(float ratio) { }
    protected virtual void OnInvalidate() { }
    protected virtual void OnUpdate() { }
    protected virtual void OnSetDepth() { }

    public System.Action OnCloseEvent = null;

    public virtual void CloseAll()
    {
        SetVisible(false);
    }

    /// <summary>
    /// The quadrant of dir picks the case, and a negative dir.x shifts x by -size.x. Example for
    /// dir (1, 1), halfScrHeight 360, target y 100, size.y 300: fTemp = 300 - (360 - 100) = 40, so
    /// offset y = 300 - 40 = 260. A dir with a zero component matches no case and returns zero.
    /// </summary>
    public static Vector3 GetScrConstraintOffset(Vector2 dir, float halfScrHeight, Transform target, Vector2 size)
    {
        Vector3 offsetV = Vector3.zero;
        //top
        if (dir.x > 0 && dir.y > 0)
        {
            float fTemp = size.y - (halfScrHeight + (target.localPosition.y < 0 ? Mathf.Abs(target.localPosition.y) : -target.localPosition.y));

            // With the same inputs but target y -100, fTemp = 300 - 460 = -160, which clamps to 0,
            // so offset y = 300.
            offsetV.y = (size.y - (fTemp > 0 ? fTemp : 0));
        }
        //bottom
        else if (dir.x < 0 && dir.y < 0)
        {
            offsetV.x = -size.x;

            float fTemp = size.y - (halfScrHeight + (target.localPosition.y > 0 ? Mathf.Abs(target.localPosition.y) : target.localPosition.y));

            // For downward directions the clamped value itself is the offset: halfScrHeight 360,
            // target y 100 and size.y 300 give 300 - 460 = -160, so the offset is 0.
            offsetV.y = (fTemp > 0 ? fTemp : 0);
        }
        else if (dir.x > 0 && dir.y < 0)
        {
            float fTemp = size.y - (halfScrHeight + (target.localPosition.y > 0 ? Mathf.Abs(target.localPosition.y) : target.localPosition.y));

            offsetV.y = (fTemp > 0 ? fTemp : 0);
        }
        else if (dir.x < 0 && dir.y > 0)
        {
            offsetV.x = -size.x;

            float fTemp = size.y - (halfScrHeight + (target.localPosition.y < 0 ? Mathf.Abs(target.localPosition.y) : -target.localPosition.y));

            offsetV.y = (size.y - (fTemp > 0 ? fTemp : 0));
        }
        return offsetV;
    }

    public static GameObject CreateEff(string effPath, Transform parent)
    {
        GameObject obj = Singleton<ResManager>.inst.ResLoad(effPath, typeof(GameObject)) as GameObject;
        GameObject create = Instantiate(obj) as GameObject;

        Vector3 pos = create.transform.localPosition;
        // Setting transform.parent keeps the world position, so the prefab's local position is
        // saved first and restored afterwards, and the scale is reset to 1.
        create.transform.parent = parent.transform;
        create.transform.localPosition = pos;
        create.transform.localScale = new Vector3(1, 1, 1);
        return create;
    }
}
