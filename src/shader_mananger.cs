/*
 * Drives per-character shading. Init picks the viewing camera, builds a disabled orthographic
 * "PersonalCamera", an aspect-scaled "AxisTransform" and a "DistCamera" orbiting a pivot, then
 * BindRenderer collects every material under rootObject, swaps shaders by shaderType and binds map
 * bounds and the decal shadow. Update needs Init to have run first, since it uses those cameras
 * and transforms. Every frame it re-aims the cameras from the viewing camera's yaw and pushes
 * their matrices, hit glow and map bounds into each collected material.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class shader_mananger : MonoBehaviour
{
	/// <summary>
	/// Height and back distance of the 2D camera from the target point; the _pre pair replaces them
	/// in character scenes and for preview actors.
	/// </summary>
	public float distanceAway = 4.65f;
	public float distanceUp = 2.11f;
	public float distanceAway_pre = 11.38f;
	public float distanceUp_pre = 2.7f;
	public float targetHeight;
	/// <summary>
	/// Euler angles for the DistCamera pivot. Update adds the camera's yaw minus 135 to Y, and in
	/// preview cases overwrites this field for good.
	/// </summary>
	public Vector3 DistRotation = new Vector3(25.5f, 134.45f, 0);

	/// <summary>
	/// 1 in normal play; HitGlow raises it to 3 with the hit colour for 0.1 seconds.
	/// </summary>
	public float hitglow = 1.0f;
	public Color hitcolor = COLOR.WhiteColor;

	public SHADER_TYPE shaderType;
	/// <summary>
	/// Starts at the enum's zero value, so a different shaderType causes one extra setShader on the
	/// first Update.
	/// </summary>
	private SHADER_TYPE m_shaderType_old;
	private float m_light = 1.0f;
	public Transform distT;

	private Transform m_axis;
	private Transform m_transform;
	private Camera m_distCam;
	private Camera m_cam;

	private List<Renderer> renderers = new List<Renderer>();
	/// <summary>
	/// Shared by setShader, both addMaterial overloads and Update; Update prunes destroyed entries
	/// before using the list.
	/// </summary>
	private List<Material> mats = new List<Material>();
	private string GpuName = string.Empty;

	/// <summary>
	/// Map bounds copied from SetTopCamera in BindRenderer; they stay zero when no SetTopCamera
	/// instance exists.
	/// </summary>
	private Vector2 leftTop;
	private Vector2 bottomRight;

	private GameObject rootObject;

	public List<Renderer> Renderers
	{
		get
		{
			return renderers;
		}
	}

	private GameObject m_shadow;
	private Transform m_ref_node;

	private Actor myActor;

	/// <summary>
	/// The order matters: lookCamera must be set before set2DCamera reads its pixel size,
	/// m_ref_node before setDistCamera parents the pivot, and rootObject before setShader walks it.
	/// </summary>
	internal void Init(GameObject rootObj, Transform ref_node)
	{
		myActor = GetComponent<Actor>();
		if (myActor)
		{
			if (myActor.isPreviewModel)
			{
				if ("Camera_Viewport" == UICamera.currentCamera.name)
				{
					lookCamera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
				}
				else
				{
					lookCamera = UICamera.currentCamera;
				}
			}
			else
			{
				lookCamera = Singleton<ZooGameCamera>.inst.mainCamera;
			}
		}
		else
		{
			lookCamera = Singleton<ZooGameCamera>.inst.mainCamera;
		}
		rootObject = rootObj;
		m_ref_node = ref_node;
		// A null ref_node falls back to this object's own transform.
		if (m_ref_node == null)
			m_ref_node = transform;
		set2DCamera();
		setDistCamera();
		BindRenderer();
	}

	/// <summary>
	/// The camera stays disabled and is used only for its view and projection matrices.
	/// </summary>
	private void set2DCamera()
	{
		m_transform = transform;

		GameObject newCam = new GameObject();
		newCam.transform.parent = this.transform;
		newCam.name = "PersonalCamera";

		m_cam = newCam.AddComponent<Camera>();
		m_cam.enabled = false;
		m_cam.orthographic = true;
		m_cam.orthographicSize = 1.0f;
		// Near 78 and far 78.61 leave a clip slab 0.61 units deep, and orthographic size 1 makes
		// the view 2 units tall.
		m_cam.farClipPlane = 78.61f;
		m_cam.nearClipPlane = 78.0f;

		m_axis = new GameObject().transform;
		m_axis.name = "AxisTransform";
		m_axis.position = m_transform.position;
		m_axis.parent = m_transform;

		// pixelWidth and pixelHeight are ints, so they are cast to float before dividing. For
		// example, 1920/1080 gives 1.78.
		float aspect = (float)lookCamera.pixelWidth / lookCamera.pixelHeight;

		// This gives a local scale of (0.85 * aspect, 0.85, 0.85).
		m_axis.localScale = new Vector3(0.5f * aspect, 0.5f, 0.5f) * 1.7f;
	}

	void setDistCamera()
	{
		GameObject newParent = new GameObject();
		newParent.name = "DistCameraParent";
		newParent.transform.parent = m_ref_node == transform ? transform : m_ref_node;
		distT = newParent.transform;
		distT.localPosition = Vector3.zero;

		GameObject newCam = new GameObject();
		newCam.transform.parent = newParent.transform;
		newCam.name = "DistCamera";
		// Sits one unit along the pivot's local forward. Update keeps it looking at the pivot, so
		// rotating distT orbits the camera around it.
		newCam.transform.localPosition = Vector3.forward;

		m_distCam = newCam.AddComponent<Camera>();
		m_distCam.enabled = false;
	}

	/// <summary>
	/// Clears and rebuilds both lists, so materials added with addMaterial before a rerun are
	/// dropped. Renderer.materials returns per-renderer instances, so shader swaps here do not
	/// touch shared material assets.
	/// </summary>
	void setShader()
	{
		GpuName = Adaptation.GetAdaptionShader();
		mats.Clear();
		renderers.Clear();
		renderers = rootObject.GetComponentsInChildren<Renderer>().ToList<Renderer>();
		renderers.ForEach(r =>
		{
			ZALVEROUtil.ForEach<Material>(r.materials, m =>
			{
				mats.Add(m);
			});
		});

		switch (shaderType)
		{
			// Head shaders get the GPU-suffixed variant, or the preview variant for preview
			// actors. Every shader outside the listed effect, alpha and gradient ones becomes
			// M3CharacterShader. Gradient materials get their palette texture size.
			case SHADER_TYPE.DIFFUSE:
				mats.ForEach(m =>
				{
					// Head materials are switched to the GPU-specific variant, and preview actors
					// get the preview variant. Checking for the variant names keeps the same
					// materials matched when setShader runs again.
					if (m.shader.name == "M3HeadTopShader" || m.shader.name == "Adaptation/M3HeadTopShader" + GpuName || m.shader.name == "Adaptation/M3HeadPreview" + GpuName)
					{
						m.shader = Shader.Find("Adaptation/M3HeadTopShader" + GpuName);
						if (myActor && myActor.isPreviewModel)
						{
							m.shader = Shader.Find("Adaptation/M3HeadPreview" + GpuName);
						}
						if (myActor)
						{
							m.SetFloat("_Cutoff", 1.5f);
						}
					}
					else if (m.shader.name != "M3CharacterWithGradient" && m.shader.name != "M3Effect/3D/Additive(3D)" && m.shader.name != "M3Effect/3D/Alpha Blended(3D)" && m.shader.name != "M3Effect/2D/Additive Tint(2D)" && m.shader.name != "M3CharacterShader_alpha" && m.shader.name != "M3Effect/3D/Additive(3D)_alpha" && m.shader.name != "M3Effect/3D/Alpha Blended(3D)_alpha")
					{
						m.shader = Shader.Find("M3CharacterShader");
						if (myActor)
						{
							m.SetFloat("_Cutoff", 1.5f);
						}
					}
					else if (m.shader.name == "M3CharacterWithGradient")
					{
						Texture2D palleTex = m.GetTexture("_palleteTex") as Texture2D;
						if (palleTex != null)
						{
							m.SetInt("palletexscale", palleTex.width);
							m.SetInt("palleteyscale", palleTex.height);
						}
					}
				});
				break;
			case SHADER_TYPE.GRADIENT:
				renderers.ForEach(r =>
				{
					r.gameObject.AddComponent<PalleteManager>();
				});
				break;
			default:
				break;

		}

		// Runs for every shaderType: each collected material gets the lighting factor, the rim
		// texture and a 0.02 outline size.
		mats.ForEach(m =>
		{
			m.SetFloat("_lighting", m_light);
			m.SetTexture("_lightTex", Singleton<ResManager>.inst.ResLoad("rimtex", typeof(Texture)) as Texture);
			m.SetFloat("_outlinesize", 0.02f);
		});
	}

	/// <summary>
	/// Map bounds and the decal shadow are bound only when a SetTopCamera instance exists.
	/// </summary>
	public void BindRenderer()
	{
		setShader();
		if (Singleton<SetTopCamera>.inst != null)
		{
			leftTop = Singleton<SetTopCamera>.inst.mapstart;
			bottomRight = Singleton<SetTopCamera>.inst.mapend;
			mats.ForEach(s =>
			{
			});
			BindShadow();
		}
	}

	/// <summary>
	/// Destroys any previous shadow first, so repeated calls keep at most one. Objects on the UI
	/// layer get none.
	/// </summary>
	public void BindShadow()
	{
		if (m_shadow != null)
		{
			Destroy(m_shadow);
			m_shadow = null;
		}
		if (CFG.isEnableDecalShadow)
		{
			if (LayerMask.LayerToName(this.transform.gameObject.layer) == "UI")
			{
				return;
			}
			m_shadow = Instantiate(Singleton<ResManager>.inst.ResLoad("DecalShadow/DecalShadow", typeof(GameObject))) as GameObject;
			work w = m_shadow.GetComponent<work>();
			w.EnableShadow();
			m_shadow.renderer.material.SetVector("mapstart", Singleton<SetTopCamera>.inst.mapstart);

			m_shadow.renderer.material.SetVector("mapend", Singleton<SetTopCamera>.inst.mapend);

			m_shadow.transform.parent = this.transform;
			m_shadow.transform.localPosition = Vector3.zero;
		}
	}

	public void DestroyShadow()
	{
		if (m_shadow != null)
		{
			Destroy(m_shadow);
			m_shadow = null;
		}
	}

	void OnEnable()
	{
		// m_axis is null until Init has run, which skips this on the first enable.
		if (m_axis != null)
		{
			// Recomputes the scale on re-enable in case the screen size changed, using the same
			// float division as set2DCamera.
			float aspect = (float)lookCamera.pixelWidth / lookCamera.pixelHeight;
			m_axis.localScale = new Vector3(0.5f * aspect, 0.5f, 0.5f) * 1.7f;
		}
	}

	/// <summary>
	/// 动态混色
	/// </summary>
	/// <param name="go"></param>
	/// <param name="t"></param>
	public void addMaterial(GameObject go, float t)
	{
		// Each material instance is collected and scheduled for destruction t + 1 seconds later.
		// Once it is destroyed, Update's RemoveAll drops it from the list.
		Renderer[] rs = go.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in rs)
		{
			if (r == null)
				continue;
			foreach (Material m in r.materials)
			{
				mats.Add(m);
				UnityEngine.Object.DestroyObject(m, t + 1);
			}
		}
	}

	/// <summary>
	/// 光量材质（光圈）不会进入混色
	/// 别处（测试）用的时候会销毁之前进入混色的这个材质
	/// </summary>
	/// <param name="mat"></param>
	public void addMaterial(Material mat)
	{
		// No destruction is scheduled here; the material stays in the list until it is destroyed
		// or setShader clears the list.
		mats.Add(mat);
	}

	public void StartHitGlow()
	{
		StartCoroutine(HitGlow());
	}

	IEnumerator HitGlow()
	{
		hitglow = 3.0f;
		hitcolor = COLOR.HitColor;

		yield return new WaitForSeconds(0.1f);

		hitglow = 1.0f;
		hitcolor = COLOR.WhiteColor;
	}

	public bool IsVisibleFrom(Bounds bounds, Camera camera)
	{
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
		return GeometryUtility.TestPlanesAABB(planes, bounds);
	}

	private Camera lookCamera;

	void Update()
	{
		// Camera.main is null when no camera is tagged MainCamera; all per-frame updates wait
		// until one exists.
		if (Camera.main == null)
			return;
		if (m_shaderType_old != shaderType)
		{
			m_shaderType_old = shaderType;
			setShader();
		}

		Vector3 pos = m_transform.position;
		pos.y += targetHeight;

		// The forward vector is flattened to X/Z and normalized, so camera pitch does not change
		// the distance. For example, forward (0, -0.6, 0.8) becomes (0, 0, 1), placing the 2D
		// camera 4.65 units behind and 2.11 above the target point.
		Vector3 charFoward = lookCamera.transform.forward;
		charFoward.y = 0;

		Vector3 cameraPos = pos + Vector3.up * distanceUp - charFoward.normalized * distanceAway;
		m_cam.transform.position = cameraPos;
		m_cam.transform.LookAt(pos);

		m_axis.forward = lookCamera.transform.forward;

		m_distCam.transform.LookAt(distT);

		// In these cases the position is recomputed with the _pre distances, overriding the one
		// set above.
		if (Application.loadedLevelName == "CreateCharacter"
			|| Application.loadedLevelName == "SelectCharacter"
			|| (myActor && myActor.isPreviewModel))
		{
			DistRotation = new Vector3(60.5f, 134.45f, 0);
			Vector3 cameraPos_pre = pos + Vector3.up * distanceUp_pre - charFoward.normalized * distanceAway_pre;
			m_cam.transform.position = cameraPos_pre;
			m_cam.transform.LookAt(pos);
		}
		// With the game camera at yaw 135, DistRotation is used as is; at yaw 180, 45 degrees are
		// added to its Y.
		distT.rotation = Quaternion.Euler(DistRotation + new Vector3(0,Singleton<ZooGameCamera>.inst.transform.eulerAngles.y-135,0));

		Matrix4x4 axisMat = m_axis.localToWorldMatrix;
		Matrix4x4 viewMat = m_cam.worldToCameraMatrix;

		Matrix4x4 projMat = m_cam.projectionMatrix;

		// Projection times view maps world positions into the 2D camera's clip space.
		Matrix4x4 VPMat = projMat * viewMat;

		// Destroyed materials compare equal to null in Unity, so they are removed before any Set
		// call.
		mats.RemoveAll(m => m == null);

		for (int i = 0; i < mats.Count; i++)
		{
			mats[i].SetMatrix("_2DCamVP", VPMat);
			mats[i].SetMatrix("_PosM", axisMat);

			mats[i].SetMatrix("_2D_V", m_distCam.worldToCameraMatrix);
			mats[i].SetMatrix("_AxisM", m_distCam.projectionMatrix * m_distCam.worldToCameraMatrix);

			mats[i].SetFloat("_hitglow", hitglow);
			// The Vector2 bounds convert to Vector4 with z and w set to zero.
			mats[i].SetVector("mapstart", leftTop);
			mats[i].SetVector("mapend", bottomRight);
			mats[i].SetColor("_hitcolor", hitcolor);
		}
	}
}
