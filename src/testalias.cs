/*
 * Renders the scene at a multiple of this camera's resolution and shows it downscaled. A disabled
 * child camera takes over the main game camera's culling mask, renders into TargetTexture in
 * Update, and OnRenderImage blits that texture to the output while the main camera's mask is zero.
 * OnDisable gives the mask back, and OnEnable clears it again when l still matches it.
 */
using UnityEngine;

public class testalias : MonoBehaviour
{

	private RenderTexture TargetTexture;
	private Camera depthcam=new Camera();
	public LayerMask l= new LayerMask();
	float scale =2;
	// Use this for initialization
	void Start()
	{
		if (TargetTexture == null)
		{
			// The texture is scale times this camera's pixel size; 1280x720 with scale 2 gives
			// 2560x1440.
			TargetTexture = RenderTexture.GetTemporary((int)(camera.pixelWidth*scale),(int) (camera.pixelHeight*scale), 24);
		}
		if (depthcam == null)
		{
			GameObject go = new GameObject();
			depthcam = go.AddComponent<Camera>();
			depthcam.transform.parent = transform;
			depthcam.transform.position= transform.position;
			depthcam.transform.rotation=transform.rotation;
			depthcam.backgroundColor = camera.backgroundColor;
			depthcam.fieldOfView = camera.fieldOfView;
			depthcam.farClipPlane=camera.farClipPlane;
			depthcam.nearClipPlane = camera.nearClipPlane;
			depthcam.enabled = false;
			l= Singleton<ZooGameCamera>.inst.mainCamera.cullingMask ;
			Singleton<ZooGameCamera>.inst.mainCamera.cullingMask= 0;
			depthcam.cullingMask = l.value;
		}
	}
	/// <summary>
	/// OnEnable runs before Start, so on first enable l still holds its initial or serialized
	/// value.
	/// </summary>
	void OnEnable()
	{
		if (l.value == Singleton<ZooGameCamera>.inst.mainCamera.cullingMask)
		{
			Singleton<ZooGameCamera>.inst.mainCamera.cullingMask = 0;
		}
	}
	void OnDisable()
	{
		Singleton<ZooGameCamera>.inst.mainCamera.cullingMask = l.value;
	}
	void OnDestroy()
	{
		if (TargetTexture != null)
		{
			RenderTexture.ReleaseTemporary(TargetTexture);
			TargetTexture = null;
		}
	}
	// Update is called once per frame
	void Update()
	{
		depthcam.targetTexture = TargetTexture;
		depthcam.Render();
		depthcam.targetTexture = null;
	}

	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		Graphics.Blit(TargetTexture, destination);
	}
}
