// Stand-in for NGUI's UICamera and UIEventListener. There is no screen to ray-cast: the player
// stand-in hands a click (UICamera.Click), a typed text or popup choice (UICamera.Type) or a drag and drop
// (UICamera.DragDrop) to an object, and they reach its scripts as NGUI's camera delivers them
// (OnPress, OnClick, OnDrag... by SendMessage, so UIEventListener, UIButton and UIToggle react).
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 lastPos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public Camera pressedCam;
        public GameObject last;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
        public float clickTime;
        public bool dragStarted;
    }

    public static BetterList<UICamera> list = new BetterList<UICamera>();
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static int currentTouchID = -1;
    static Camera mCurrentCamera;
    public static GameObject hoveredObject;
    public static GameObject selectedObject;
    public static Vector2 lastTouchPosition;

    public LayerMask eventReceiverMask = -1;
    public bool useMouse = true;
    public bool useTouch = true;
    public bool useKeyboard = true;

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    public static Camera currentCamera
    {
        get { return mCurrentCamera != null ? mCurrentCamera : mainCamera; }
        set { mCurrentCamera = value; }
    }

    public static Camera mainCamera
    {
        get
        {
            if (list.size > 0 && list[0] != null) return list[0].cachedCamera;
            return Camera.main;
        }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    static bool Reachable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        foreach (UIButton b in go.GetComponents<UIButton>()) if (!b.isEnabled) return false;
        foreach (Collider c in go.GetComponents<Collider>()) if (!c.enabled) return false; // no ray hits it
        return true;
    }

    static void Begin(GameObject go)
    {
        currentTouchID = -1;
        currentTouch.current = go;
        currentTouch.pressed = go;
        currentTouch.dragged = null;
        currentTouch.delta = currentTouch.totalDelta = Vector2.zero;
        hoveredObject = go;
    }

    /// <summary>Delivers a click to go as NGUI's camera would; false when go is inactive or a disabled button.</summary>
    public static bool Click(GameObject go)
    {
        if (!Reachable(go)) return false;
        Begin(go);
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (selectedObject != go)
        {
            if (selectedObject != null) selectedObject.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            selectedObject = go;
            go.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        }
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        UnityEngine.Internal.Host.ClickPrefabWiring(go);
        currentTouch.pressed = null;
        return true;
    }

    /// <summary>Presses go and keeps the finger on it for that many seconds of frames (30 a second), then lifts it; a long press is no click (what it opens takes the release).</summary>
    public static bool Hold(GameObject go, float seconds, System.Action frame)
    {
        if (!Reachable(go)) return false;
        Begin(go);
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        for (int i = 0; i < seconds * 30; i++) frame();
        if (go != null) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        currentTouch.pressed = null;
        return true;
    }

    /// <summary>Puts text into the UIInput on go and submits it, as typing and Enter would; on a UIPopupList, picks the item named text.</summary>
    public static bool Type(GameObject go, string text)
    {
        if (go == null || !go.activeInHierarchy) return false;
        UIPopupList[] popups = go.GetComponents<UIPopupList>();
        if (popups.Length > 0)
        {
            if (!popups[0].items.Contains(text)) return false;
            Click(go);
            popups[0].value = text;
            return true;
        }
        UIInput input = go.GetComponent<UIInput>();
        if (input == null) return false;
        Click(go);
        input.value = text;
        input.Submit();
        return true;
    }

    /// <summary>Drags go by delta and drops it on target (may be null), as a touch would.</summary>
    public static bool DragDrop(GameObject go, Vector2 delta, GameObject target)
    {
        if (!Reachable(go)) return false;
        Begin(go);
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        currentTouch.dragged = go;
        currentTouch.dragStarted = true;
        go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
        GameObject dragged = currentTouch.dragged ?? go;
        currentTouch.delta = currentTouch.totalDelta = delta;
        dragged.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        hoveredObject = target;
        currentTouch.current = target;
        if (target != null) target.SendMessage("OnDrop", dragged, SendMessageOptions.DontRequireReceiver);
        dragged.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        currentTouch.dragStarted = false;
        currentTouch.pressed = currentTouch.dragged = null;
        return true;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

    public object parameter;
    public VoidDelegate onSubmit, onClick, onDoubleClick, onDragStart, onDragEnd, onDragOver, onDragOut;
    public BoolDelegate onHover, onPress, onSelect;
    public FloatDelegate onScroll;
    public VectorDelegate onDrag;
    public ObjectDelegate onDrop;
    public KeyCodeDelegate onKey;

    void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    void OnScroll(float delta) { if (onScroll != null) onScroll(gameObject, delta); }
    void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    void OnDragOver() { if (onDragOver != null) onDragOver(gameObject); }
    void OnDragOut() { if (onDragOut != null) onDragOut(gameObject); }
    void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
    void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }
    void OnKey(KeyCode key) { if (onKey != null) onKey(gameObject, key); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
