// Stand-in for the Unity engine: cameras, renderers, materials, shaders, textures, meshes, fonts (state holders only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var o in Object.FindObjectsOfType(typeof(Camera)))
                    if (((Camera)o).gameObject.CompareTag("MainCamera")) return (Camera)o;
                return null;
            }
        }
        public static Camera current => main;
        public static Camera[] allCameras => Array.ConvertAll(Object.FindObjectsOfType(typeof(Camera)), o => (Camera)o);
        public int cullingMask = -1;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f, fieldOfView = 60f, orthographicSize = 5f, depth, aspect = 16f / 9f;
        public bool orthographic;
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public RenderTexture targetTexture;
        public Rect rect = new Rect(0, 0, 1, 1);
        public int eventMask = -1;
        public float pixelWidth => Screen.width * rect.width;
        public float pixelHeight => Screen.height * rect.height;
        public Rect pixelRect => new Rect(0, 0, pixelWidth, pixelHeight);
        public Matrix4x4 worldToCameraMatrix => transform != null ? transform.worldToLocalMatrix : Matrix4x4.identity;
        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;
        public Matrix4x4 cameraToWorldMatrix => transform != null ? transform.localToWorldMatrix : Matrix4x4.identity;

        float Half => orthographic ? orthographicSize : 1;
        // Screen points map to the camera's orthographic plane; perspective cameras use a unit frustum at the given depth.
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z);
        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z);
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            float h = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var local = new Vector3((p.x * 2 - 1) * h * pixelWidth / Math.Max(1, pixelHeight), (p.y * 2 - 1) * h, p.z);
            return transform != null ? transform.TransformPoint(local) : local;
        }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var local = transform != null ? transform.InverseTransformPoint(w) : w;
            float h = orthographic ? orthographicSize : Math.Max(1e-5f, local.z) * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            if (h == 0) h = 1;
            return new Vector3((local.x / (h * pixelWidth / Math.Max(1, pixelHeight)) + 1) / 2, (local.y / h + 1) / 2, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
        public Vector3 WorldToScreenPoint(Vector3 w) => ViewportToScreenPoint(WorldToViewportPoint(w));
        public Ray ScreenPointToRay(Vector3 p)
        {
            var o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            var f = transform != null ? transform.forward : Vector3.forward;
            return new Ray(o, orthographic ? f : o - (transform != null ? transform.position : Vector3.zero));
        }
        public Ray ViewportPointToRay(Vector3 p) => ScreenPointToRay(ViewportToScreenPoint(p));
        public void Render() { }
        public void RenderWithShader(Shader shader, string replacementTag) { }
        public void ResetAspect() { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] mats = new Material[0];
        public Material material { get { if (mats.Length == 0) mats = new[] { new Material((Shader)null) }; return mats[0]; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get => mats; set => mats = value ?? new Material[0]; }
        public Material[] sharedMaterials { get => mats; set => mats = value ?? new Material[0]; }
        public bool isVisible => enabled && gameObject != null && gameObject.activeInHierarchy;
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Bounds bounds => new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero);
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
    public class LineRenderer : Renderer { }
    public class TrailRenderer : Renderer { public float time; }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get => sharedMesh ?? (sharedMesh = new Mesh()); set => sharedMesh = value; }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0], uv1 = new Vector2[0], uv2 = new Vector2[0];
        public Color[] colors = new Color[0];
        public Color32[] colors32 = new Color32[0];
        public int[] triangles = new int[0];
        public Bounds bounds;
        public int vertexCount => vertices.Length;
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = uv1 = uv2 = new Vector2[0]; colors = new Color[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        public void RecalculateNormals() { }
        public void MarkDynamic() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { shader = source.shader; props = new Dictionary<string, object>(source.props); name = source.name; }
        public Material(string contents) { }
        public Shader shader { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public int renderQueue { get; set; } = 2000;
        T Get<T>(string n, T d) => props.TryGetValue(n, out var v) && v is T t ? t : d;
        public bool HasProperty(string n) => props.ContainsKey(n);
        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => Get(n, 0f);
        public void SetInt(string n, int v) => props[n] = (float)v;
        public int GetInt(string n) => (int)Get(n, 0f);
        public void SetColor(string n, Color v) => props[n] = v;
        public Color GetColor(string n) => Get(n, Color.white);
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public Vector4 GetVector(string n) => Get(n, Vector4.zero);
        public void SetMatrix(string n, Matrix4x4 v) => props[n] = v;
        public Matrix4x4 GetMatrix(string n) => Get(n, Matrix4x4.identity);
        public void SetTexture(string n, Texture v) => props[n] = v;
        public Texture GetTexture(string n) => Get<Texture>(n, null);
        public void SetTextureOffset(string n, Vector2 v) => props[n + "_ST_offset"] = v;
        public void SetTextureScale(string n, Vector2 v) => props[n + "_ST_scale"] = v;
        public void CopyPropertiesFromMaterial(Material m) { foreach (var p in m.props) props[p.Key] = p.Value; }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, object> globals = new Dictionary<string, object>();
        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out var s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
        public static void SetGlobalFloat(string n, float v) => globals[n] = v;
        public static void SetGlobalTexture(string n, Texture v) => globals[n] = v;
        public static void SetGlobalColor(string n, Color v) => globals[n] = v;
        public static void SetGlobalVector(string n, Vector4 v) => globals[n] = v;
        public static int PropertyToID(string n) => n.GetHashCode();
        public bool isSupported => true;
        public int maximumLOD { get; set; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); for (int i = 0; i < 16; i++) t.pixels[i] = Color.white; return t; } }
        public static Texture2D blackTexture => new Texture2D(4, 4);
        public Color GetPixel(int x, int y) => pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        public Color GetPixelBilinear(float u, float v) => GetPixel((int)(u * width), (int)(v * height));
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] c) { if (c != null && c.Length == pixels.Length) pixels = (Color[])c.Clone(); }
        public Color32[] GetPixels32() => Array.ConvertAll(pixels, c => (Color32)c);
        public void SetPixels32(Color32[] c) { if (c != null && c.Length == pixels.Length) pixels = Array.ConvertAll(c, x => (Color)x); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
        public bool LoadImage(byte[] data) => data != null && data.Length > 0;
        public byte[] EncodeToPNG() => new byte[0];
        public void ReadPixels(Rect source, int destX, int destY) { }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
        public static RenderTexture active { get; set; }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) => new RenderTexture(width, height, depthBuffer);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }
        public bool Create() => true;
        public void Release() { }
        public bool IsCreated() => true;
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public sealed class Font : Object
    {
        public Material material { get; set; }
        public bool dynamic => true;
        public Font() { }
        public Font(string name) { this.name = name; }
        public bool HasCharacter(char c) => true;
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info) { info = new CharacterInfo { width = 8 }; return true; }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { info = new CharacterInfo { width = size / 2f, size = size }; return true; }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style) => GetCharacterInfo(ch, out info, size);
        public static event Action<Font> textureRebuilt;
    }

    public struct CharacterInfo
    {
        public int index, size;
        public float width;
        public Rect uv, vert;
        public bool flipped;
        public FontStyle style;
    }

    public class Sprite : Object
    {
        public Rect rect { get; set; }
        public Texture2D texture { get; set; }
    }

    public sealed class LightmapSettings { }
    public sealed class Light : Behaviour { public Color color = Color.white; public float intensity = 1, range = 10; }
    public class Projector : Behaviour { public Material material; }
}
