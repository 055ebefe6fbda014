// Stand-in for NGUI's widgets: UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel.
// They hold their state (text, sprite, size, color, alpha, depth); nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;
        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public Transform cachedTransform { get { return transform; } }
    public GameObject cachedGameObject { get { return gameObject; } }
    public abstract float alpha { get; set; }
    public virtual float finalAlpha { get { return alpha; } }
    /// <summary>
    /// NGUI also resets and updates the anchors here. This stub only sets the targets, and the two
    /// methods below are empty.
    /// </summary>
    public void SetAnchor(Transform t) { leftAnchor.target = rightAnchor.target = bottomAnchor.target = topAnchor.target = t; }
    public void ResetAnchors() { }
    public void UpdateAnchors() { }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public delegate bool HitCheck(Vector3 worldPos);
    public delegate void OnDimensionsChanged();

    public HitCheck hitCheck;
    public OnDimensionsChanged onChange;
    public bool autoResizeBoxCollider;
    protected Color mColor = Color.white;
    protected Pivot mPivot = Pivot.Center;
    protected int mWidth = 100, mHeight = 100, mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
    /// <summary>
    /// NGUI's setters first raise the value to the widget's minimum size, but these pass it
    /// straight to SetDimensions.
    /// </summary>
    public virtual int width { get { return mWidth; } set { SetDimensions(value, mHeight); } }
    public virtual int height { get { return mHeight; } set { SetDimensions(mWidth, value); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }
    public bool isVisible { get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; } }
    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    public virtual void SetDimensions(int w, int h)
    {
        if (mWidth == w && mHeight == h) return;
        mWidth = w; mHeight = h;
        if (onChange != null) onChange();
    }

    public Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }

    /// <summary>
    /// All three are empty here. In NGUI they snap the widget to whole pixels, flag its geometry
    /// for rebuild and fit its box collider.
    /// </summary>
    public virtual void MakePixelPerfect() { }
    public virtual void MarkAsChanged() { }
    public void ResizeCollider() { }
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    public Type type = Type.Simple;
    public FillDirection fillDirection = FillDirection.Radial360;
    public Flip flip = Flip.Nothing;
    float mFillAmount = 1f;
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
    public bool invert;
}

public class UISprite : UIBasicSprite
{
    UIAtlas mAtlas;
    string mSpriteName;

    // A blank placeholder's sprite has the atlas its prefab gave it: a blank one.
    public UIAtlas atlas { get { if (mAtlas == null && UnityEngine.Internal.Host.IsBlank(gameObject)) mAtlas = gameObject.AddComponent<UIAtlas>(); return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
    public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

    public override void MakePixelPerfect()
    {
        UISpriteData sp = GetAtlasSprite();
        if (sp != null && sp.width > 0 && sp.height > 0) SetDimensions(sp.width, sp.height);
    }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Material material;
    public Shader shader;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

    public override void MakePixelPerfect()
    {
        if (mainTexture != null) SetDimensions(mainTexture.width, mainTexture.height);
    }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    string mText = "";
    public string text { get { return mText; } set { mText = value ?? ""; } }
    public Color effectColor = Color.black;
    public Effect effectStyle;
    public Vector2 effectDistance = Vector2.one;
    public int fontSize = 16;
    public FontStyle fontStyle;
    public int spacingX, spacingY;
    public Overflow overflowMethod;
    public int maxLineCount;
    public bool supportEncoding = true;
    public UIFont bitmapFont;
    public Font trueTypeFont;

    /// <summary>
    /// NGUI's processed text is wrapped and fitted to the label. Here it is the raw text, and
    /// ProcessText is empty.
    /// </summary>
    public string processedText { get { return mText; } }
    public Vector2 printedSize { get { return NGUIText.CalculatePrintedSize(mText, fontSize); } }
    public void ProcessText() { }
}
