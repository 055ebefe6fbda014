using UnityEngine;


/// <summary>
/// 绘制深度和法线的边缘.
/// </summary>
public class getedge : MonoBehaviour
{
	public RenderTexture depthNormalTexture;
	/// <summary>
	/// This is static, so every getedge shares one depth camera, and only the first Start creates
	/// it.
	/// </summary>
	public static Camera theCam;

	public static Shader shaderforfilter;
	private Material m_Material;
	private bool m_Temporary;
	public string textureName = "NdotV";

	/// <summary>
	/// 获得深度/法线边缘图的Material.
	/// </summary>
	/// <value>The material.</value>
	protected Material material
	{
		get
		{
			if (m_Material == null)
			{
				m_Material = new Material(shaderforfilter);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}

			return m_Material;
		}
	}

	private void Start()
	{
		// When the script start playing, there is no camera,Creat a new camera
		if (theCam == null)
		{
			GameObject newCam = new GameObject();
			newCam.name = "Depth Camera";
			newCam.transform.position = transform.position;
			newCam.transform.rotation = transform.rotation;
			newCam.transform.parent = transform;
			theCam = newCam.AddComponent<Camera>();
			// The depth pass renders only objects on the "Map" layer. If that layer does not
			// exist, NameToLayer returns -1 and the mask shift does not give that layer.
			theCam.cullingMask = 1 << LayerMask.NameToLayer("Map");
			theCam.fieldOfView = Singleton<ZooGameCamera>.inst.mainCamera.fieldOfView;
			theCam.nearClipPlane = Singleton<ZooGameCamera>.inst.mainCamera.nearClipPlane;
			theCam.farClipPlane = Singleton<ZooGameCamera>.inst.mainCamera.farClipPlane;
		}
		// The camera is kept disabled so it renders only through the explicit RenderWithShader
		// call in OnPreRender.
		theCam.enabled = false;

		if (depthNormalTexture == null)
		{
			// A 128x128 texture with a 24-bit depth buffer. It is taken from the temporary pool
			// and released at OnDestroy.
			depthNormalTexture = RenderTexture.GetTemporary(128, 128, 24);
			m_Temporary = true;
			depthNormalTexture.filterMode = FilterMode.Bilinear;
		}

		theCam.targetTexture = depthNormalTexture;
		// Finds the shader for depth/normal calculations

		shaderforfilter = Shader.Find("cameraEffect/GetIMGforEdgeFilter");

		// Publishes the texture globally under textureName, so shaders read it without needing a
		// material reference.
		Shader.SetGlobalTexture(textureName, depthNormalTexture);
	}

	private void OnPreRender()
	{
		// OnPreRender runs only if this object has a Camera. An empty replacement tag makes every
		// object use shaderforfilter.
		theCam.RenderWithShader(shaderforfilter, string.Empty);
	}

	private void LateUpdate()
	{
	}

	private void OnDisable()
	{
		if (m_Material)
		{
			DestroyImmediate(m_Material);
		}
	}
	void OnDestroy()
	{
		if (m_Temporary && depthNormalTexture != null)
		{
			RenderTexture.ReleaseTemporary(depthNormalTexture);
			depthNormalTexture = null;
		}
	}
}
