// Stand-in for the Unity engine: cameras, renderers, materials, shaders, textures, meshes, fonts (state holders only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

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
        public int cullingMask = -1;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f, fieldOfView = 60f, orthographicSize = 5f, depth, aspect = 16f / 9f;
        public bool orthographic;
        public Color backgroundColor = Color.black;
        public RenderTexture targetTexture;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float pixelWidth => Screen.width * rect.width;
        public float pixelHeight => Screen.height * rect.height;
        /// <summary>
        /// Unity's view matrix also flips z so the camera looks down negative z; here it is the
        /// plain inverse of the transform.
        /// </summary>
        public Matrix4x4 worldToCameraMatrix => transform != null ? transform.localToWorldMatrix.inverse : Matrix4x4.identity;
        /// <summary>
        /// Stays identity unless set, while Unity builds it from field of view, aspect and clip
        /// planes.
        /// </summary>
        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;

        // Screen points map to the camera's orthographic plane; perspective cameras use a unit frustum at the given depth.
        Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z);
        Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z);
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            float h = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * (float)(Math.PI / 180) / 2);
            var local = new Vector3((p.x * 2 - 1) * h * pixelWidth / Math.Max(1, pixelHeight), (p.y * 2 - 1) * h, p.z);
            return transform != null ? transform.TransformPoint(local) : local;
        }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var local = transform != null ? transform.InverseTransformPoint(w) : w;
            float h = orthographic ? orthographicSize : Math.Max(1e-5f, local.z) * (float)Math.Tan(fieldOfView * (float)(Math.PI / 180) / 2);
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
        /// <summary>
        /// Both render nothing in this stub, unlike Unity, which draws the camera's view.
        /// </summary>
        public void Render() { }
        public void RenderWithShader(Shader shader, string replacementTag) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] mats = new Material[0];
        public Material material { get { if (mats.Length == 0) mats = new[] { new Material(Shader.Find("Diffuse")) }; return mats[0]; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material[] materials { get => mats; set => mats = value ?? new Material[0]; }
        public int sortingOrder { get; set; }
        /// <summary>
        /// A zero-size box at the transform's position, whereas Unity gives the world bounds of the
        /// drawn mesh.
        /// </summary>
        public Bounds bounds => new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero);
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        /// <summary>
        /// Returns the shared mesh itself, while Unity hands back a per-object copy on first
        /// access.
        /// </summary>
        public Mesh mesh { get => sharedMesh ?? (sharedMesh = new Mesh()); set => sharedMesh = value; }
    }

    public sealed class Mesh : Object
    {
        public Vector2[] uv = new Vector2[0], uv1 = new Vector2[0];
        public Bounds bounds;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Shader shader { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        T Get<T>(string n, T d) => props.TryGetValue(n, out var v) && v is T t ? t : d;
        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => Get(n, 0f);
        public void SetInt(string n, int v) => props[n] = (float)v;
        public int GetInt(string n) => (int)Get(n, 0f);
        public void SetColor(string n, Color v) => props[n] = v;
        public Color GetColor(string n) => Get(n, Color.white);
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public void SetMatrix(string n, Matrix4x4 v) => props[n] = v;
        public void SetTexture(string n, Texture v) => props[n] = v;
        public Texture GetTexture(string n) => Get<Texture>(n, null);
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, object> globals = new Dictionary<string, object>();
        public static Shader Find(string name)
        {
            // Unity returns null for an unknown name; this stub makes and caches a shader for any
            // name.
            if (!shaders.TryGetValue(name, out var s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
        public static void SetGlobalFloat(string n, float v) => globals[n] = v;
        public static void SetGlobalTexture(string n, Texture v) => globals[n] = v;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public sealed class Texture2D : Texture { }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public static class Graphics
    {
        /// <summary>
        /// The Blit overloads copy nothing here, unlike Unity, which renders the source into the
        /// destination.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public sealed class Font : Object
    {
        public Material material { get; set; }
    }
}
